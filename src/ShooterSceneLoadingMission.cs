/*
 * Runs the mission loading screen, from starting the level load to the player's tap that reveals
 * the level. Start picks the target level, swapping heavy levels for lighter ones on low-spec
 * devices, and begins loading. When a LoadPlaying event arrives, a delayed callback sets done,
 * shows the tap prompt, hides the progress sprites and plays a random cue. A tap on bgLayer then
 * posts GameInit and GameStart and runs a black fade, then an alpha fade, then destroys this
 * object. The done and first flags let exactly one tap act after loading. The click handler is
 * attached only in Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Scenes;
using Jalrinor.Events;
using Jalrinor.Excel;

public class ShooterSceneLoadingMission : SceneLoading
{
	public List<UILabel> taskDescriptions;
	public UILabel tapToStart;
	public UILabel loadingTips;
	public UILabel operation;
	public UISprite loadingProgress;
	public UISprite loadingProgress1;

	public TweenAlpha tweenBlack;
	public TweenAlpha tweenAlpha;
	public GameObject bgLayer;

	public UITweener moveTweener;

	private List<TaskInfo> taskInfos;
	private MissionInfo missionInfo;
	private bool done;

	/// <summary>
	/// Cleared on the first accepted tap, so the fade sequence can start only once, even if done
	/// were set again later.
	/// </summary>
	private bool first = true;
	/// <summary>
	/// One of these effect names is picked at random when loading finishes.
	/// </summary>
	private static string[] sSounds = new string[]{ "fx_go", "fx_getiton", "fx_move" };

	public override void Awake ()
	{
		// Paired with the Unregister in OnDestroy, so the handler does not outlive this object.
		EventManager.Instance.Register<LoadPlaying>(OnLoadPlaying);
		Resources.UnloadUnusedAssets ();
		GL.Clear (true, true, Color.black);
		if (operation != null) {
			operation.text = "We recommend you hold the device as shown";
		}
		return;
	}

	private void Load ()
	{
		if (!LoadingHandled ()) {
			SceneManager sceneManager = SceneManager.Instance;
			// On low-spec devices each group of three heavier levels maps to one lighter level.
			// For example, "Terrain_Desert_1-Desert_2" becomes "Terrain_Cargo_2-Cargo_1". Names
			// not listed are loaded as given.
			if (!SysInfoManager.IsSysLevelHigh) {
				switch (sceneManager.targetLevelName) {
				case "Terrain_Cargo_2-Cargo_2":
				case "Terrain_Desert_1-Desert_1":
				case "Terrain_Desert_1-Desert_2":
					sceneManager.targetLevelName = "Terrain_Cargo_2-Cargo_1";
					break;
				case "Terrain_Cargo_1-Cargo_4":
				case "Terrain_Desert_2-Desert_3":
				case "Terrain_Desert_2-Desert_4":
					sceneManager.targetLevelName = "Terrain_Cargo_1-Cargo_3";
					break;
				case "Terrain_City_2-City_2":
				case "Terrain_Station_1-Station_1":
				case "Terrain_Station_1-Station_2":
					sceneManager.targetLevelName = "Terrain_City_2-City_1";
					break;
				case "Terrain_City_1-City_4":
				case "Terrain_Station_2-Station_3":
				case "Terrain_Station_2-Station_4":
					sceneManager.targetLevelName = "Terrain_City_1-City_3";
					break;
				}
			}
			// An empty target falls back to defaultLoading, which Start sets to a light level on
			// low-spec devices.
			if (string.IsNullOrEmpty (sceneManager.targetLevelName)) {
				sceneManager.LoadLevelAsync (defaultLoading, this, this);
			} else {
				string bundleName = AssetBundleLoader.Instance.GetAssetBundleNameWithExt (sceneManager.targetLevelName);
				// A level with an asset bundle name goes through the coroutine; any other level is
				// loaded by its scene name.
				if (!string.IsNullOrEmpty (bundleName)) {
					StartCoroutine (LoadC (bundleName));
				} else {
					sceneManager.LoadLevelAsync (sceneManager.targetLevelName, this, this);
				}
			}
		}
		return;
	}

	private IEnumerator LoadC (string pkgName)
	{
		yield return null;
	}

	void OnClick (GameObject go)
	{
		// Taps do nothing while the loading scene itself is still the loaded level.
		if (!Application.loadedLevelName.Equals ("ShooterLoadingMission")) {
			// done becomes true only in OnLoadPlaying's delayed callback. Clearing both flags here
			// turns every later tap into a no-op.
			if (first && done) {
				done = false;
				first = false;
				GameManager.Post (GameEvent.GameEventType.GameInit);
				GameManager.Post (GameEvent.GameEventType.GameStart);
				tweenBlack.from = 0;
				tweenBlack.to = 1.0f;
				tweenBlack.duration = 0.5f;
				tweenAlpha.from = 1;
				tweenAlpha.to = 0;
				tweenAlpha.duration = 1.0f;
				// Both delegates are added as one-shot. Black fades 0 to 1 over 0.5, then the
				// children of tweenAlpha, but not tweenAlpha itself, are deactivated. tweenAlpha
				// then fades 1 to 0 over 1.0, and when it finishes this loading object is
				// destroyed.
				EventDelegate.Add (tweenBlack.onFinished, delegate {
					foreach(Transform transform in tweenAlpha.GetComponentsInChildren<Transform>()){
						if(transform !=  tweenAlpha.transform){
							transform.gameObject.SetActiveRecursively(false);
						}
					}
					tweenAlpha.ResetToBeginning();
					tweenAlpha.enabled = true;
				} , true);
				EventDelegate.Add (tweenAlpha.onFinished, delegate {
					Destroy (gameObject);
				}, true);
				tweenBlack.ResetToBeginning ();
				tweenBlack.enabled = true;
			}
		}
	}

	public virtual void OnDestroy ()
	{
		EventManager.Instance.Unregister<LoadPlaying> (OnLoadPlaying);
	}

	private void OnLoadPlaying (LoadPlaying loadPlaying)
	{
		// The UI changes run inside the HandleDelay callback with a delay of 2.0, not at once. So
		// the tap prompt, and done, appear only after that delay.
		SingletonScript<Handler>.Instance.HandleDelay (message => {
			done = true;
			tapToStart.enabled = true;
			if (loadingTips != null) {
				loadingTips.enabled = false;
			}
			loadingProgress.enabled = false;
			loadingProgress1.enabled = false;
			SingletonScript<ShooterSoundManager>.Instance.StopMusic("m_startmenu");
			// Random.Range(0, 2.99f) returns a float that the cast truncates to 0, 1 or 2.
			// Subtracting 0.01 keeps the index below 3 even though the float range includes its
			// maximum.
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect(sSounds[(int)UnityEngine.Random.Range(0, sSounds.Length-0.01f)]);
		}, 2.0f);
		Debug.Log ("OnloadingPlaying");
		return;
	}

	public override void OnStopLoading ()
	{
		base.OnStopLoading ();
		return;
	}

	public void Reset ()
	{
		Singleton<GameContext>.Instance.OgReset ();
		missionInfo = ShooterSceneParam.GetSceneParam<PlayingSceneParam> ("ShooterPlaying").missionInfo;
		taskInfos = ShooterData.Instance.GetMissionTaskInfos (missionInfo);
		if (this.taskInfos != null) {
			// Indexes taskDescriptions with each task's index, so it needs at least as many
			// entries as taskInfos has. Null slots are skipped.
			for (int i = 0; i < taskInfos.Count; i++) {
				if (taskDescriptions [i] != null) {
					taskDescriptions [i].text = Localization.Get(taskInfos[i].ID);
				}
			}
		}
		tapToStart.enabled = false;
		UIEventListener listener = UIEventListener.Get(bgLayer);
		// Uses +=, so each Reset adds another subscription. The first/done check keeps extra calls
		// from acting twice.
		listener.onClick += OnClick;
		return;
	}

	public virtual void Start ()
	{
		if (!SysInfoManager.IsSysLevelHigh) {
			defaultLoading = "Terrain_City_2-City_1";
		}
		Load ();
		return;
	}
}
