/*
 * Maps every STATE_ name to a new UI state object in Init, and handles the hardware back key in
 * Update. A back press counts only when Escape is released, canBack is true, and at least one
 * real-time second has passed since the last counted press. With tutorials_all set, main menu
 * scenes also need the tutorial manager idle and the "black" sprite hidden or transparent. Terrain
 * scenes also need the playing tutorial manager idle and the game started, continued or paused.
 * Otherwise Last() runs directly, and any exception is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;

public class ShooterUIManager : AbsUIManager<ShooterUIManager>
{
    /// <summary>
    /// Each of these keys gets its state object in Init.
    /// </summary>
    public const string STATE_NET = "STATE_NET";
    public const string STATE_PARTFRAG = "STATE_PARTFRAG";
    public const string STATE_PAUSE = "STATE_PAUSE";
    public const string STATE_PLAYING = "STATE_PLAYING";
    public const string STATE_PVP = "STATE_PVP";
    public const string STATE_PVP_LOSE = "STATE_PVP_LOSE";
    public const string STATE_PVP_PRIZE = "STATE_PVP_PRIZE";
    public const string STATE_PVP_REWARDED = "STATE_PVP_REWARDED";
    public const string STATE_PVP_SHOP = "STATE_PVP_SHOP";
    public const string STATE_PVP_WIN = "STATE_PVP_WIN";
    public const string STATE_QUIT = "STATE_QUIT";
    public const string STATE_RATE = "STATE_RATE";
    public const string STATE_READY = "STATE_READY";
    public const string STATE_REWARD = "STATE_REWARD";
    public const string STATE_SETTING = "STATE_SETTING";
    public const string STATE_SHOP = "STATE_SHOP";
    public const string STATE_SKILLTIPS = "STATE_SKILLTIPS";
    public const string STATE_SLYDER = "STATE_SLYDER";
    public const string STATE_SPECIALSALE = "STATE_SPECIALSALE";
    public const string STATE_TIPS = "STATE_TIPS";
    public const string STATE_TRY = "STATE_TRY";
    public const string STATE_UNLOCK = "STATE_UNLOCK";
    public const string STATE_WEAPON = "STATE_WEAPON";
    public const string STATE_NEEDUPGRADE = "STATE_NEEDUPGRADE";
    public const string STATE_WIN = "STATE_WIN";
    public const string STATE_NAME_INPUT = "STATE_NAME_INPUT";
    public const string STATE_MAIN = "STATE_MAIN";
    public const string STATE_ACHIEVEMENT = "STATE_ACHIEVEMENT";
    public const string STATE_CARD = "STATE_CARD";
    public const string STATE_CASH = "STATE_CASH";
    public const string STATE_CHEST_OPEN1 = "STATE_CHEST_OPEN1";
    public const string STATE_CHEST_OPEN5 = "STATE_CHEST_OPEN5";
    public const string STATE_CHEST_REWARD1 = "STATE_CHEST_REWARD1";
    public const string STATE_CHEST_REWARD5 = "STATE_CHEST_REWARD5";
    public const string STATE_CHOICE = "STATE_CHOICE";
    public const string STATE_CREDIT = "STATE_CREDIT";
    public const string STATE_DAILYCHALLENGE = "STATE_DAILYCHALLENGE";
    public const string STATE_DAILYREWARD = "STATE_DAILYREWARD";
    public const string STATE_ENERGY = "STATE_ENERGY";
    public const string STATE_GOLD = "STATE_GOLD";
    public const string STATE_HARD = "STATE_HARD";
    public const string STATE_LEVEL = "STATE_LEVEL";
    public const string STATE_LEVELUP = "STATE_LEVELUP";
    public const string STATE_LOADING = "STATE_LOADING";
    public const string STATE_LOADING_MISSION = "STATE_LOADING_MISSION";
    public const string STATE_LOSE = "STATE_LOSE";
    public const string STATE_LOSE_GUIDE = "STATE_LOSE_GUIDE";
    public const string STATE_LOSE_GUIDE1 = "STATE_LOSE_GUIDE1";
    public const string STATE_NAME_COST = "STATE_NAME_COST";
    public static bool IS_WITH_ANIMATION = false;
	/// <summary>
	/// Real-time stamp of the last counted back press. It starts at 0, so the first press needs one
	/// second since startup.
	/// </summary>
	private float lastTime = 0;
	/// <summary>
	/// When false, Escape is ignored completely.
	/// </summary>
	public bool canBack = true;

    public ShooterUIManager()
    {
        return;
    }
    
    public override void Init()
    {
        // Replaces any earlier map, so calling Init again builds fresh state objects.
        uiStates = new Dictionary<string, AbsUIState>();
        uiStates[STATE_LOADING] = new LoadingState();
        uiStates[STATE_LOADING_MISSION] = new LoadingMissionState();
        uiStates[STATE_MAIN] = new MainState();
        uiStates[STATE_LEVEL] = new LevelState();
        uiStates[STATE_WEAPON] = new WeaponState();
        uiStates[STATE_READY] = new ReadyState();
        uiStates[STATE_SETTING] = new SettingState();
        uiStates[STATE_DAILYCHALLENGE] = new DailyChallengeState();
        uiStates[STATE_DAILYREWARD] = new DailyRewardState();
        uiStates[STATE_ACHIEVEMENT] = new AchievementState();
        uiStates[STATE_ENERGY] = new EnergyState();
        uiStates[STATE_SHOP] = new ShopState();
        uiStates[STATE_CARD] = new CardState();
        uiStates[STATE_SLYDER] = new SlyderState();
        uiStates[STATE_CASH] = new CashState();
        uiStates[STATE_GOLD] = new GoldState();
        uiStates[STATE_TIPS] = new TipsDialogState();
        uiStates[STATE_REWARD] = new RewardDialogState();
        uiStates[STATE_SKILLTIPS] = new SkillTipsDialogState();
        uiStates[STATE_CHOICE] = new ChoiceDialogState();
        uiStates[STATE_UNLOCK] = new UnlockDialogState();
        uiStates[STATE_HARD] = new HardDialogState();
        uiStates[STATE_NEEDUPGRADE] = new NeedUpgradeDialogState();
        uiStates[STATE_SPECIALSALE] = new SpecialSaleState();
        uiStates[STATE_TRY] = new TryState();
        uiStates[STATE_PLAYING] = new PlayingState();
        uiStates[STATE_PAUSE] = new PauseState();
        uiStates[STATE_WIN] = new WinState();
        uiStates[STATE_LOSE] = new LoseState();
        uiStates[STATE_PVP_WIN] = new PvpWinState();
        uiStates[STATE_PVP_LOSE] = new PvpLoseState();
        uiStates[STATE_LOSE_GUIDE] = new LoseGuideState();
        uiStates[STATE_LOSE_GUIDE1] = new LoseGuide1State();
        uiStates[STATE_LEVELUP] = new LevelupState();
        uiStates[STATE_QUIT] = new QuitState();
        uiStates[STATE_RATE] = new RateState();
        uiStates[STATE_CREDIT] = new CreditState();
        uiStates[STATE_PARTFRAG] = new PartFragState();
        uiStates[STATE_PVP] = new PvpState();
        uiStates[STATE_NAME_INPUT] = new NameInputState();
        uiStates[STATE_NAME_COST] = new NameCostState();
        uiStates[STATE_PVP_SHOP] = new PvpShopState();
        uiStates[STATE_PVP_PRIZE] = new PvpPrizeState();
        uiStates[STATE_PVP_REWARDED] = new PvpRewardedState();
        uiStates[STATE_NET] = new NetState();
        uiStates[STATE_CHEST_REWARD1] = new ChestReward1State();
        uiStates[STATE_CHEST_REWARD5] = new ChestReward5State();
        uiStates[STATE_CHEST_OPEN1] = new ChestOpen1State() ;
        uiStates[STATE_CHEST_OPEN5] = new ChestOpen5State();
    }
    
    public override void Update()
    {
        try
        {
			// realtimeSinceStartup is not scaled by Time.timeScale, so the cooldown still runs
			// while the game is paused. For example, presses at 10.4 and 11.5 both count, but one
			// at 11.2 is ignored (0.8 < 1).
			if(canBack && Input.GetKeyUp(KeyCode.Escape) && Time.realtimeSinceStartup - lastTime >= 1f){
				// The stamp is updated before the scene checks, so a press blocked by a tutorial
				// still starts the one-second cooldown.
				lastTime = Time.realtimeSinceStartup;
                // Both main menu scene names get the same tutorial-aware handling.
                if ((Application.loadedLevelName == "ShooterMain" || Application.loadedLevelName == "ShooterMainLow")
                    && Singleton<GameContext>.Instance.tutorials_all)
                {
					MainMenuTutorialManager mainMenuTutorialManager = 
						GameObjectPool.Instance.FindComponent<MainMenuTutorialManager>("MainMenuTutorialManager");
					UISprite black = GameObjectPool.Instance.FindComponent<UISprite>("black");
					if(!mainMenuTutorialManager.IsRunning()){ 
						// Back goes through only when the "black" sprite is inactive or its alpha
						// is at or below 0.
						if(!black.gameObject.active || black.alpha <= 0.0f){
							Last();
						}	
					}
                }
                else if ((Application.loadedLevelName.Contains("Terrain") || string.IsNullOrEmpty(Application.loadedLevelName))
                    && Singleton<GameContext>.Instance.tutorials_all)
                {
                    PlayingTutorialManager playingTutorialManager = PlayingTutorialManager.sInstance;
                    // With no playing tutorial manager the press is ignored rather than passed to
                    // Last().
                    if (playingTutorialManager != null && !playingTutorialManager.IsRunning())
                    {
                        // In other game events, such as GameInit, back does nothing in a level.
                        if (SingletonScript<GameManager>.Instance.currentEvent == GameEvent.GameEventType.GameStart
                            || SingletonScript<GameManager>.Instance.currentEvent == GameEvent.GameEventType.GameContinue
                            || SingletonScript<GameManager>.Instance.currentEvent == GameEvent.GameEventType.GamePause)
                        {
                            Last();
                        }
                    }
                }
				else{
					// Also reached when tutorials_all is false in a main menu or terrain scene, so
					// back then skips every tutorial check.
					Last();
				}
            }
        }
        catch (Exception ex)
        {
            // Errors in the back handling are logged and swallowed, so Update keeps running on the
            // next frame.
            Dev.Log.E(ex);
        }
        return;
    }
}
