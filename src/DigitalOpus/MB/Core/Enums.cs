/// <summary>
/// 阵营
/// </summary>
public enum Camp
{
    /// <summary>
    /// None is -1, so it stays apart from the numbered camps 0 to 2.
    /// </summary>
    None = -1,
    Camp0 = 0,
    Camp1 = 1,
    Camp2 = 2,
}


/// <summary>
/// Combatant状态
/// </summary>
public enum CombatantStateType
{
    None = 0,
    
    Init = 1,

    Idle = 2,

    Stand = 3,
    /// <summary>
    /// Implicit value 4, between Stand = 3 and Change = 5; unassigned members take their numbers
    /// from their position.
    /// </summary>
    Crouch,

    Change = 5,
    Reload = 6,
    Aim = 7,
    Attack = 8,

    Goto = 9,
    Patrol = 10,
    Idle1 = 11,

    UseSkill = 12,

    Die = 13,
    Disappear = 14,
    /// <summary>
    /// Implicitly 15, and TNT below is 16.
    /// </summary>
    DisappearFailed,

	TNT,

}

public enum BlindageStateType 
{
    None = 0,

    Init = 1,

    /// <summary>
    /// Attacked is 2 and Die is 3, by position after Init = 1.
    /// </summary>
    Attacked,

    Die,

}

/// <summary>
/// AssetBundle类型
/// </summary>
public enum AssetBundleType
{
    Asset,
    Scene
}

/// <summary>
/// AssetBundle进度
/// </summary>
public enum AssetBundleEvent
{
    Loaded,
}

[System.Serializable]
public enum CharacterState
{
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}

[System.Serializable]
public enum MovementTransferOnJump {
	None, // The jump is not affected by velocity of floor at all.
	InitTransfer, // Jumps get their initial velocity from the floor, then gradually comes to a stop.
	PermaTransfer, // Jumps get their initial velocity from the floor, and keep it until landing.
	PermaLocked // Jumps use the velocity of the floor as a locked reference frame, and are unaffected by console movement.
}
	



/// <summary>
/// Game is 1 and Real is 2, by position.
/// </summary>
public enum TimeType
{
    Normal = 0,
    Game,
    Real,
}
	

/// <summary>
/// Progress callback that pairs a message text with a progress value.
/// </summary>
public delegate void ProgressUpdateDelegate(string msg, float progress);

public enum ValueTypeTest
{
    Value,
    Percent,
}

[System.Serializable]
public enum AAMode {
	FXAA2 =0,
	FXAA3Console=1,  
	FXAA1PresetA=2, 
	FXAA1PresetB=3,
	NFAA=4,
	SSAA=5,  
	DLAA=6,
}
[System.Serializable]
public enum BloomScreenBlendMode {
	Screen=0,  
	Add=1, 
}

/// <summary>
/// BackgroundAndForeground = 3 equals Background | Foreground.
/// </summary>
[System.Serializable]
public enum BokehDestination {
	Background=1,
	Foreground=2,
	BackgroundAndForeground=3,
}

[System.Serializable]
public enum ColorCorrectionMode {
	Simple,
	Advanced,
}
/// <summary>
/// No member is 0, so default(Dof34QualitySetting) names no member; the same holds for
/// DofBlurriness and DofResolution below.
/// </summary>
[System.Serializable]
public enum Dof34QualitySetting {
	OnlyBackground=1,
	BackgroundAndForeground=2, 
}
[System.Serializable]
public enum DofBlurriness {
	Low=1,
	High=2, 
	/// <summary>
	/// The values double per step: 1, 2, 4.
	/// </summary>
	VeryHigh=4, 
}
[System.Serializable]
public enum DofResolution {
	High=2,
	Medium=3,  
	Low=4,
}

[System.Serializable]
public enum EdgeDetectMode {
	Thin=0,
	Thick=1, 
}

[System.Serializable]
public enum HDRBloomMode {
	Auto,
	On,
	Off,  
}

[System.Serializable]
public enum LensflareStyle34 {
	Ghosting = 0,
	Anamorphic =1,
	Combined =2,
}

[System.Serializable]
public enum TweakMode34 {
	Basic = 0,
	Complex =1,
}

[System.Serializable]
public enum ShaftsScreenBlendMode {
	Screen = 0,
	Add = 1,
}

[System.Serializable]
public enum SunShaftsResolution {
	Low = 0,
	Normal = 1,
	High = 2,
}

/// <summary>
/// Orientation modes for ads.
/// </summary>
public enum VungleAdOrientation {
	/// <summary>
	/// orientation changes with phone, just like standard iOS apps.
	/// </summary>
	AutoRotate,
	/// <summary>
	/// attempts to make the width of the ad match the width
	/// of the video itself.
	/// </summary>
	MatchVideo,
};

/// <summary>
/// Vungle gender selection for showing ads.
/// </summary>
public enum VungleGender {
	/// <summary>
	/// None is -1, which keeps it outside the 0 and 1 used for the other two members.
	/// </summary>
	None = -1,
	Male = 0,
	Female = 1
};

public enum MB_ObjsToCombineTypes {
	prefabOnly, sceneObjOnly, dontCare
};

namespace DigitalOpus.MB.Core{
	/// <summary>
	/// The same names carry different numbers here and in MB2_OutputOptions below; e.g.
	/// bakeIntoPrefab is 0 here and 2 there, so converting between the two enums by number
	/// mismatches them.
	/// </summary>
	public enum MB_OutputOptions {
		bakeIntoPrefab=0, 
		bakeMeshsInPlace=1,
		bakeTextureAtlasesOnly = 2,
        bakeIntoSceneObject = 3
    };

	public enum MB_RenderType {
		meshRenderer, skinnedMeshRenderer
	};

    public enum MB2_OutputOptions 
    {
        bakeIntoSceneObject = 0,
        bakeMeshAssetsInPlace = 1,
        bakeIntoPrefab = 2,
    };

    public enum MB2_LightmapOptions {
        preserve_current_lightmapping = 0,
        ignore_UV2 = 1,
        copy_UV2_unchanged = 2,
        generate_new_UV2_layout = 3
    };
}
