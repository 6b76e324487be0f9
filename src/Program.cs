/*
 * The start: does the host's part of the player. It points the engine stand-in's persistent data
 * folder, the asset host and the game server at this machine (settings persistentDataPath,
 * assetHost, gameServerHost and gameServerPort in Program.exe.config; deviceModel, when given, names
 * the device SystemInfo reports in place of this machine), registers each scene's root
 * scripts in build order, loads the first scene and runs the frame loop for the seconds given on
 * the command line (default 5).
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5f;
        Host.PersistentDataPath = Path.GetFullPath(ConfigurationManager.AppSettings["persistentDataPath"] ?? "save");
        DownloadManager.assetHost = ConfigurationManager.AppSettings["assetHost"];
        ShooterClientPool.host = ConfigurationManager.AppSettings["gameServerHost"];
        int.TryParse(ConfigurationManager.AppSettings["gameServerPort"], NumberStyles.None, CultureInfo.InvariantCulture, out ShooterClientPool.port);
        Host.DeviceModel = ConfigurationManager.AppSettings["deviceModel"];
        RegisterScenes();
        Host.LoadScene("LoadingFirst");
        Host.Run(seconds);
        Debug.Log("Stopped after " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s of game time in scene " + Application.loadedLevelName);
    }

    /// <summary>
    /// The scenes in build order, each with the game's own root scripts it holds.
    /// </summary>
    public static void RegisterScenes()
    {
        Host.AddScene("LoadingFirst", () =>
        {
            ShooterData.Instance.Prepare();
            new GameObject("LoadingFirst").AddComponent<LoadingFirst>();
            new GameObject("_Handler").AddComponent<Handler>().IsDontDestroy = true;
            new GameObject("_ThreadHandler").AddComponent<ThreadHandler>().IsDontDestroy = true;
            new GameObject("_UnityHandler").AddComponent<UnityHandler>().IsDontDestroy = true;
            GameObject platform = new GameObject("ShooterUnityHandler");
            platform.AddComponent<ShooterUnityHandler>();
            GameObject.DontDestroyOnLoad(platform);
            new GameObject("_FreeRollManager").AddComponent<FreeRollManager>().IsDontDestroy = true;
            new GameObject("_WeaponAssembler").AddComponent<WeaponAssembler>().IsDontDestroy = true;
            new GameObject("_EnergyManager").AddComponent<EnergyManager>().IsDontDestroy = true;
        });
        Host.AddScene("ShooterLoading", () => new GameObject("SceneLoading").AddComponent<SceneLoading>().defaultLoading = "ShooterMain");
        Host.AddScene("ShooterMain", () =>
        {
            new GameObject("_ShooterUIManager").AddComponent<ShooterUIManager>();
            GameObject ui = new GameObject("_UI");
            ui.AddComponent<GameObjectPoolRegister>();
            ui.AddComponent<MainUIHandler>();
            ui.AddComponent<SoundUIHandler>();
            new GameObject("MainUIStateChanger").AddComponent<MainUIStateChanger>();
            GameObject tutorials = new GameObject("MainMenuTutorialManager");
            tutorials.AddComponent<GameObjectPoolRegister>();
            tutorials.AddComponent<MainMenuTutorialManager>();
        });
        // The mission's loading scene lists the mission dialog, kept from the main menu, in its
        // pool; UIStartMission's listener switches the dialog on there and it loads the mission.
        Host.AddScene("ShooterLoadingMission", () => new GameObject("_GameObjectPool").AddComponent<GameObjectPool>().gameObjects = new List<GameObject> { GameObject.Find("MissionDialog") });
        foreach (string mission in PvpEnemiesAdapter.sScenes)
        {
            Host.AddScene(mission, MissionScene);
        }
        // The manager prefabs that LoadPlaying brings into a mission scene once it has loaded.
        foreach (string effects in new[] { "Prefabs/_EffectsManager", "Prefabs/low/_EffectsManager" })
        {
            Host.AddResource(effects, () => new GameObject("_EffectsManager").AddComponent<EffectsManager>().gameObject);
        }
        Host.AddResource("Prefabs/Game", GamePrefab);
    }

    /// <summary>
    /// The root scripts of a mission scene (the Terrain scenes that missions and duels load).
    /// </summary>
    static void MissionScene()
    {
        new GameObject("LoadPlaying").AddComponent<LoadPlaying>();
        new GameObject("UIStateChanger").AddComponent<UIStateChanger>().stateName = "STATE_PLAYING";
        GameObject ui = new GameObject("_UI");
        ui.AddComponent<GameObjectPoolRegister>();
        ui.AddComponent<PlayingUIHandler>();
        GameObject tutorials = new GameObject("PlayingTutorialManager");
        tutorials.AddComponent<GameObjectPoolRegister>();
        tutorials.AddComponent<PlayingTutorialManager>();
    }

    /// <summary>
    /// The game prefab that LoadPlaying brings into a mission scene once the scene has loaded: the
    /// GameManager, and _GameCommander with the player and enemy camps, whose enemies need the
    /// GameManager from their first frame.
    /// </summary>
    static GameObject GamePrefab()
    {
        GameObject game = new GameObject("_Game");
        game.AddComponent<GameManager>();
        GameObject commander = new GameObject("_GameCommander");
        commander.transform.parent = game.transform;
        commander.AddComponent<GameObjectPoolRegister>();
        GameCommander gameCommander = commander.AddComponent<GameCommander>();
        CampCommander playerCamp = commander.AddComponent<PlayerCampCommader>();
        playerCamp.camp = Camp.Camp0;
        CampCommander enemyCamp = commander.AddComponent<AICampCommander>();
        enemyCamp.camp = Camp.Camp1;
        gameCommander.campCommanders.Add(playerCamp);
        gameCommander.campCommanders.Add(enemyCamp);
        return game;
    }
}
