using UnityEngine;
using Jalrinor.Cs;

/// <summary>
/// The tunables the game changes while it runs: game speed, camera fields of view, shake, the
/// camera's rotation ranges at the current cover, the aim time and the drag sensitivity. Speed
/// takes effect at once; each frame a requested shake is passed to the camera and the field of
/// view for the current camera action (strafe, sniper, or idle and aim by the player's state) is
/// set on it. The ranges, the aim time and the sensitivity are read by the player's controls.
/// Reset puts every value back to how the scene set it, but the drag sensitivity, which is the
/// player's setting.
/// </summary>
public class ShooterGameTricker : SingletonScript<ShooterGameTricker>
{
    public float idleFov = 45f;
    public float aimFov = 30f;
    public float sniperFov = 15f;
    public float strafeFov = 55f;

    public Vector2 idleRotationX;
    public Vector2 idleRotationY;
    public Vector2 aimRotationX;
    public Vector2 aimRotationY;
    public Vector2 sniperRotationX;
    public Vector2 sniperRotationY;

    // 瞄准时间
    public float aimTime = 0.3f;

    // 拖动灵敏度
    public float allRotateScale = 1f;

    // 换腿时间
    public float changeLegTime = 0.3f;
    public float changeLegRotateTime = 0.1f;

    public bool startShake;
    public float shakeScale;

    private float timeScaleValue = 1f;

    // The values the scene set, which Reset goes back to.
    private float[] defaultFloats;
    private Vector2[] defaultRanges;

    public float timeScale
    {
        get
        {
            return timeScaleValue;
        }
        set
        {
            timeScaleValue = value;
            Time.timeScale = value;
        }
    }

    public override void Awake()
    {
        base.Awake();
        defaultFloats = new float[] { idleFov, aimFov, sniperFov, strafeFov, aimTime, allRotateScale, changeLegTime, changeLegRotateTime, shakeScale, timeScale };
        defaultRanges = new Vector2[] { idleRotationX, idleRotationY, aimRotationX, aimRotationY, sniperRotationX, sniperRotationY };
    }

    public void Reset()
    {
        idleFov = defaultFloats[0];
        aimFov = defaultFloats[1];
        sniperFov = defaultFloats[2];
        strafeFov = defaultFloats[3];
        aimTime = defaultFloats[4];
        changeLegTime = defaultFloats[6];
        changeLegRotateTime = defaultFloats[7];
        shakeScale = defaultFloats[8];
        timeScale = defaultFloats[9];
        idleRotationX = defaultRanges[0];
        idleRotationY = defaultRanges[1];
        aimRotationX = defaultRanges[2];
        aimRotationY = defaultRanges[3];
        sniperRotationX = defaultRanges[4];
        sniperRotationY = defaultRanges[5];
        startShake = false;
    }

    void Update()
    {
        // Looked up rather than created: the camera rig comes with the player.
        CameraAction cameraAction = (CameraAction)FindObjectOfType(typeof(CameraAction));
        if (cameraAction == null)
        {
            return;
        }

        if (startShake)
        {
            startShake = false;
            cameraAction.Shake(shakeScale);
        }

        AbsCameraAction current = cameraAction.currentAction;
        if (current is StrafeAction)
        {
            current.cameraFov = strafeFov;
        }
        else if (current is SniperAction)
        {
            current.cameraFov = sniperFov;
        }
        else if (current is IdleAction)
        {
            CombatantStateType playerState = Singleton<GameContext>.Instance.playerState;
            current.cameraFov = playerState == CombatantStateType.Aim || playerState == CombatantStateType.Attack ? aimFov : idleFov;
        }
    }
}
