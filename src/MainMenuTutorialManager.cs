/*
 * Picks the tutorial steps for this menu from two persisted GameContext flags: the mission steps
 * if the mission tutorial is unfinished, otherwise the upgrade steps if that one is unfinished.
 * Start launches the mission chain by itself, while the upgrade chain runs only through
 * StartUpgrade. Each step subscribes to UIActionHandler.onHandleAction in OnStart, waits for one
 * UI event name, consumes it and calls EndTutorial, and unsubscribes in OnEnd. EndTutorial runs
 * OnEnd once, logs completion, then starts nextTutorial or clears the manager's currentTutorial.
 * Every step in a chain reads its IsDone from the same GameContext flag, so setting that flag
 * finishes the whole chain at once.
 */
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using Jalrinor.Tutorials;
using Jalrinor.UI;
using Jalrinor.Excel;

public class MainMenuTutorialManager : AbsTutorialManager
{
	public override void Init ()
	{
		// Only one chain is registered per load, and the mission chain takes priority; with both
		// flags true nothing is added.
		if (!GameContext.Instance.tutorials_mission) {
			Add (new MissionButton());
			Add (new LevelButton());
			Add (new StartButton());
		} else if (!GameContext.Instance.tutorials_upgrade) {
			Add (new UpgradeAttack());
			Add (new LevelupButton());
		}
	}

	void Start ()
	{
		// The upgrade chain is never started here, even when it was registered in Init; it needs
		// StartUpgrade.
		if (GameContext.Instance.tutorials_all && !GameContext.Instance.tutorials_mission)
		{
			StartTutorial();
		}
	}

	public void StartUpgrade ()
	{
		WeaponGoList weaponGo = GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
		// The null checks cover a missing weapon list or one with no weapon info, and the tutorial
		// runs only for a weapon the player owns.
		if (!GameContext.Instance.tutorials_upgrade
			&& weaponGo != null
			&& weaponGo.weaponInfo != null
			&& weaponGo.weaponInfo.isOwned)
		{
			StartTutorial();
		}
	}

	public abstract class ShooterTutorial : AbsTutorial
	{
		public override void EndTutorial() {
			// For mission and upgrade steps this reads the shared GameContext flag, so OnEnd and
			// the log repeat on every call until that flag is set.
			if (!IsDone) {
				IsDone = true;
				OnEnd();
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Tutorial_Complete(this.GetType().Name);
			}
			
			// The chain advances even when the step was already done, so ending a finished step
			// still starts the next one.
			if (nextTutorial != null) {
				nextTutorial.StartTutorial();
			} else {
				tutorialManager.currentTutorial = null;
			}
		}
		
		public override void StartTutorial() {
			// A finished step ends at once, which forwards to the next step; with the chain's flag
			// already set this walks the whole chain and leaves currentTutorial null.
			if (IsDone) {
				EndTutorial();
			} else {
				tutorialManager.currentTutorial = this;
				OnStart();
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Tutorial_start(this.GetType().Name);
			}
		}
	}
	
	abstract class MssionTutorial : ShooterTutorial
	{
		/// <summary>
		/// The getter ignores what the setter stores, so IsDone = true in EndTutorial does not
		/// change it; only GameContext.tutorials_mission does.
		/// </summary>
		public override bool IsDone{
			get {
				return GameContext.Instance.tutorials_mission;
			}
			set {
				base.IsDone = value;
			}
		}
	}

	abstract class UpgradeTutorial : ShooterTutorial
	{
		/// <summary>
		/// Same pattern on tutorials_upgrade, which LevelupButton.OnEnd sets to finish the upgrade
		/// chain.
		/// </summary>
		public override bool IsDone{
			get {
				return GameContext.Instance.tutorials_upgrade;
			}
			set {
				base.IsDone = value;
			}
		}
	}



	class MissionButton : MssionTutorial
	{
		public override void OnEnd ()
		{
			// Undoes what OnStart set up but leaves the dark background on, so it stays visible
			// into the next step.
			UIActionHandler.Instance.onHandleAction -= OnHandleAction;
			SingletonScript<UIGuider>.Instance.HideGuide();
			SingletonScript<UIGuider>.Instance.HideContent();
			SingletonScript<UIGuider>.Instance.HideArrow();
		}
		
		/// <summary>
		/// Returns true only for the highlighted mission button; every other event comes back
		/// unconsumed.
		/// </summary>
		private bool OnHandleAction( UIAction uiAction, string actionValue, UIEvent uiEvent ) {
			bool isConsume = false;
			
			switch (uiEvent.name)
			{
			case "mainmenu_01_mission01":
				// The screen change is requested before EndTutorial, so the next step starts while
				// STATE_LEVEL is being entered.
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_LEVEL");
				isConsume = true;
				EndTutorial();
				break;
			}
			
			return isConsume;
		}

		#region implemented abstract members of AbsTutorial
		public override void OnStart ()
		{
			// The dark background appears at once, but text, highlight and handler are added only
			// after the delay of 1, so taps during that wait are not seen by this step.
			SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
			SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message obj) {
				SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text1"));
				
				UIActionHandler.Instance.onHandleAction += OnHandleAction;
				SingletonScript<UIGuider>.Instance.Show("mainmenu_01_mission01", "mainmenu_01_mission01");
				SingletonScript<UIGuider>.Instance.ShowArrow("mainmenu_01_mission01", UIGuider.ArrowDirection.BottomLeft);
			}, 1);



		}
		#endregion
	}

	class LevelButton : MssionTutorial {
		public override void OnEnd ()
		{
			UIActionHandler.Instance.onHandleAction -= OnHandleAction;
		}
		
		private bool OnHandleAction( UIAction uiAction, string actionValue, UIEvent uiEvent ) {
			bool isConsume = false;
			
			switch (uiEvent.name)
			{
			case "missioninfo_01_btn201":
				// Calls the adapter's click handler directly with mi, which OnStart sets before
				// subscribing, so it is already assigned when this runs.
				GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").missionInfoAdapter.OnMissionClick(uiEvent.gameObject, mi);
				isConsume = true;
				UIActionHandler.Instance.onHandleAction -= OnHandleAction;
				
				// The guide is hidden at once, while EndTutorial, and with it the next step's
				// OnStart, waits a further 0.5.
				SingletonScript<UIGuider>.Instance.HideGuide();
				SingletonScript<UIGuider>.Instance.HideContent();
				SingletonScript<UIGuider>.Instance.HideArrow();
				
				SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message obj) {
					EndTutorial();
				}, 0.5f);
				break;
			}
			
			return isConsume;
		}
		/// <summary>
		/// First mission from ShooterData, kept for the click handler.
		/// </summary>
		private MissionInfo mi;
		#region implemented abstract members of AbsTutorial
		public override void OnStart ()
		{
			SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message obj) {
				SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text2"));
				
				// Index 0 on an empty mission list or views list throws here, inside the delayed
				// callback.
				mi = ShooterData.Instance.GetMissionInfos()[0];
				UIActionHandler.Instance.onHandleAction += OnHandleAction;
				GameObject first = GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").missionInfoAdapter.views[0];
				SingletonScript<UIGuider>.Instance.Show(first, "MissionInfo001");
				// Transform.Find returns null if this child path is missing, and .gameObject then
				// throws.
				SingletonScript<UIGuider>.Instance.ShowArrow(first.transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").gameObject, UIGuider.ArrowDirection.BottomRight);
			}, 1);



		}
		#endregion
	}
	
	class StartButton : MssionTutorial {
		public override void OnEnd ()
		{
			UIActionHandler.Instance.onHandleAction -= OnHandleAction;
		}
		
		private bool OnHandleAction( UIAction uiAction, string actionValue, UIEvent uiEvent ) {
			bool isConsume = false;
			
			switch (uiEvent.name)
			{
			case "ready_01_start01_guide":
				// done is per instance and stops a second tap from launching the mission again.
				if (!done) {
					// Runs before the flag is set, while IsDone still reads false, so OnEnd and
					// the completion log run.
					EndTutorial();
					
					done = true;
					
					// Marks all three mission steps done at once, and on the next Init the upgrade
					// steps are registered instead.
					GameContext.Instance.tutorials_mission = true;
					
					isConsume = true;
					
					// The mission to launch comes from the scene parameter registered under
					// "ShooterPlaying", not from mi in LevelButton.
					PlayingSceneParam sceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
					
					TaskManager.Instance.Submit(new UIStartMission(sceneParam.missionInfo));

					GameContext.Instance.st_finish_totourial = 1;
				}
				break;
			}
			
			return isConsume;
		}
		
		private bool done = false;
		#region implemented abstract members of AbsTutorial
		public override void OnStart ()
		{
			// Unlike the other mission steps, there is no delay: the guide and handler go up
			// immediately.
			SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text3"));
			
			UIActionHandler.Instance.onHandleAction += OnHandleAction;
			SingletonScript<UIGuider>.Instance.Show("ready_01_start01", "ready_01_start01_guide");
			SingletonScript<UIGuider>.Instance.ShowArrow("ready_01_start01", UIGuider.ArrowDirection.TopLeft);
		}
		#endregion
	}
	
	class UpgradeButton : UpgradeTutorial
	{
		public override void OnEnd ()
		{
			UIActionHandler.Instance.onHandleAction -= OnHandleAction;
			SingletonScript<UIGuider>.Instance.HideGuide();
			SingletonScript<UIGuider>.Instance.HideContent();
			SingletonScript<UIGuider>.Instance.HideArrow();
		}
		
		private bool OnHandleAction( UIAction uiAction, string actionValue, UIEvent uiEvent ) {
			bool isConsume = false;
			
			switch (uiEvent.name)
			{
			case "mainmenu_01_btn05_guide":
				// The weapon screen receives ShooterData.Weapon1() as its only parameter.
				object[] param1 = {ShooterData.Instance.Weapon1()};
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_WEAPON", param1);
				isConsume = true;
				EndTutorial();
				break;
			}
			
			return isConsume;
		}

		#region implemented abstract members of AbsTutorial
		public override void OnStart ()
		{
			// The background appears at once; the handler and guide wait for the delay of 1.
			SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
			SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message obj) {
				
				UIActionHandler.Instance.onHandleAction += OnHandleAction;
				SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text20"));
				
				SingletonScript<UIGuider>.Instance.Show("ready_01_btn05", "mainmenu_01_btn05_guide");
				SingletonScript<UIGuider>.Instance.ShowArrow("ready_01_btn05", UIGuider.ArrowDirection.BottomRight);
			}, 1);

		}
		#endregion
	}

	class UpgradeAttack : UpgradeTutorial
	{
		public override void OnEnd ()
		{
			UIActionHandler.Instance.onHandleAction -= OnHandleAction;
		}
		
		private bool OnHandleAction( UIAction uiAction, string actionValue, UIEvent uiEvent ) {
			bool isConsume = false;
			switch (uiEvent.name)
			{
			case "weapon_01_btn31":
				isConsume = true;
				EndTutorial();
				break;
			}
			
			return isConsume;
		}

		#region implemented abstract members of AbsTutorial
		public override void OnStart ()
		{
			// A short 0.1 delay before subscribing and showing the guide on the weapon panel.
			SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message obj) {
				UIActionHandler.Instance.onHandleAction += OnHandleAction;
				SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text17"));
				
				SingletonScript<UIGuider>.Instance.Show("weapon_01_panel51", "weapon_01_panel51");
				SingletonScript<UIGuider>.Instance.ShowArrow("weapon_01_panel51", UIGuider.ArrowDirection.TopRight);
			}, 0.1f);

		}
		#endregion
	}

	class LevelupButton : UpgradeTutorial
	{

		public override void OnEnd ()
		{
			UIActionHandler.Instance.onHandleAction -= OnHandleAction;
			// Setting the flag makes IsDone true for every upgrade step, so later EndTutorial
			// calls skip OnEnd, and turning off the background ends the overlay.
			GameContext.Instance.tutorials_upgrade = true;
			SingletonScript<UIGuider>.Instance.HideGuide();
			SingletonScript<UIGuider>.Instance.HideContent();
			SingletonScript<UIGuider>.Instance.HideArrow();
			SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(false);
		}
		
		private bool OnHandleAction( UIAction uiAction, string actionValue, UIEvent uiEvent ) {
			bool isConsume = false;
			
			switch (uiEvent.name)
			{
			// Any of these three buttons ends the step in the same way.
			case "weapon_01_btn10":
			case "weapon_01_btn10option":
				isConsume = true;
				EndTutorial();
				break;
			case "weapon_01_btn01":
				isConsume = true;
				EndTutorial();
				break;
			}
			
			return isConsume;
		}

		#region implemented abstract members of AbsTutorial
		public override void OnStart ()
		{
			UIActionHandler.Instance.onHandleAction += OnHandleAction;
			SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text18"));
			
			SingletonScript<UIGuider>.Instance.Show("weapon_01_panelbuy02", "weapon_01_panelbuy02");
			SingletonScript<UIGuider>.Instance.ShowArrow("weapon_01_panelbuy02", UIGuider.ArrowDirection.TopLeft);

		}
		#endregion
	}

	class RandomButton : MssionTutorial
	{
		/// <summary>
		/// Static, so it is shared by every RandomButton and lasts for the whole session: only the
		/// first tap triggers the random skill.
		/// </summary>
		static bool done = false;
		public override void OnEnd ()
		{
			UIActionHandler.Instance.onHandleAction -= OnHandleAction;
		}
		
		private bool OnHandleAction( UIAction uiAction, string actionValue, UIEvent uiEvent ) {
			bool isConsume = false;
			
			switch (uiEvent.name)
			{
			case "ready_01_btn10_guide":
				if (!done) {
					done = true;
					SkillAdapter adapter = GameObjectPool.Instance.FindComponent<SkillAdapter>("_UI");
					// Calls the skill adapter's random-skill handler directly with the buy
					// button's object and its obj.
					adapter.OnRandomSkillClick(adapter.randomSkill.buy.gameObject, adapter.randomSkill.buy.obj);
					isConsume = true;
					EndTutorial();
				}
				break;
			}
			
			return isConsume;
		}
		
		#region implemented abstract members of AbsTutorial
		public override void OnStart ()
		{
			SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message obj) {
				SingletonScript<UIGuider>.Instance.ShowContent(Localization.Get("tutorial_text19"));
				
				UIActionHandler.Instance.onHandleAction += OnHandleAction;
				SingletonScript<UIGuider>.Instance.Show("ready_01_btn10", "ready_01_btn10_guide");
				SingletonScript<UIGuider>.Instance.ShowArrow("ready_01_btn10", UIGuider.ArrowDirection.TopRight);
			}, 1);

		}
		#endregion
	}
}
