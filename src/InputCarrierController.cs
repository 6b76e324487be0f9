/*
 * Drives the player's gun carrier in a Unity shooter: it turns touch drags, key presses and the
 * aim ray into camera turns, attack and shield requests and aim messages, and it runs the attack,
 * reload and shield coroutines. Awake and Start set up HP, the skill, commander registration, the
 * HUD widgets and the shield cooldown. After that, Update polls input and the aim target every
 * frame. Attack state is entered through ChangeState, looped in AttackC and ended by AttackCTran,
 * which clears Attacking. Ammo counts are mirrored into GameContext by UpdateCart after each shot,
 * recoil and reload, so the HUD can read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using Jalrinor.Tasks;
using UnityEngine;

public class InputCarrierController : AbsCarrierController, IInputController, IMessageHandler, ISkillUser
{
	/// <summary>
	/// Filled each frame by Update from the aim ray; it is only read there.
	/// </summary>
	private AbsShooterHit aimHit;

	/// <summary>
	/// The item aimed at in an earlier frame. When the target changes, Update sends it UnAimed
	/// before this is replaced.
	/// </summary>
	private AbsItem oldAimItem;

	public PlayerTag playerTag;

	public Rotater rotater;

	private bool attacking;

	public AbsSkill extraSkill;

	public GameObject shieldGo;

	/// <summary>
	/// Screen DPI cached in Awake and used by OnDrag to scale drag deltas. A value of zero or less
	/// selects a fixed divisor instead.
	/// </summary>
	private float dpi;

	/// <summary>
	/// True only while ShieldC is between raising and lowering the shield. OnValueDictChange reads
	/// it to reduce HP loss.
	/// </summary>
	private bool isShield;

	public bool canDrag = true;

	public bool Attacking
	{
		get
		{
			return this.attacking;
		}
		set
		{
			this.attacking = value;
		}
	}

	public virtual bool CanDrag
	{
		get
		{
			return this.canDrag;
		}
		set
		{
			this.canDrag = value;
		}
	}

	public InputCarrierController()
	{
	}

	/// <summary>
	/// Switches the HUD and camera into firing mode, then fires until Attacking turns false. Each
	/// weapon.Use enumerator is drained step by step so its own yields pass through this coroutine.
	/// Afterwards the idle view and the 55 field of view come back, and the input state is set to
	/// Aim.
	/// </summary>
	public override IEnumerator AttackC()
	{
		Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(false));
		Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(true));
		SingletonScript<ShooterGameTricker>.Instance.strafeFov = 40f;
		this.rotater.start = true;
		SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_gatlin", false);
		// Short wind-up with the sound already playing before the first shot.
		yield return new WaitForSeconds(0.3f);
		while (this.Attacking)
		{
			if (this.weapon == null)
			{
				yield return null;
			}
			IEnumerator use = this.weapon.Use(this);
			while (use.MoveNext())
			{
				yield return use.Current;
			}
			yield return null;
		}
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_gatlin");
		this.rotater.start = false;
		base.behaviorTree.input.CurrentEnum = CombatantStateType.Aim;
		SingletonScript<ShooterGameTricker>.Instance.strafeFov = 55f;
		Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
		Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
		yield return null;
	}

	/// <summary>
	/// Undoes the firing setup right away. Clearing Attacking also makes AttackC leave its loop at
	/// its next check.
	/// </summary>
	public IEnumerator AttackCTran()
	{
		Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
		Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_gatlin");
		this.rotater.start = false;
		this.Attacking = false;
		SingletonScript<ShooterGameTricker>.Instance.strafeFov = 55f;
		yield return null;
	}

	/// <summary>
	/// Setup runs in a fixed order. A failure while creating the extra skill is swallowed so the
	/// rest of the setup still runs. The carrier's HP comes from GameContext, and its attack is
	/// fixed at 100.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		try
		{
			if (!string.IsNullOrEmpty(Singleton<GameContext>.Instance.player_skill_extra))
			{
				this.extraSkill = AbsSkill.CreateSkill(Singleton<GameContext>.Instance.player_skill_extra);
				if (this.extraSkill != null)
				{
					this.extraSkill.user = this;
					this.extraSkill.Start();
				}
			}
		}
		catch (Exception)
		{
		}
		this.characterInfo.hp = Singleton<GameContext>.Instance.player_hp;
		this.characterInfo.currentHp = base.Get<int>("HP");
		this.characterInfo.atk = 100;
		this.playerTag = new PlayerTag(this, this.characterInfo);
		this.playerTag.Enabled = true;
		SingletonScript<GameCommander>.Instance.FindCampCommander(this.camp).AddCombatant(this);
		this.UpdateCart();
		// Hides the item, counter and background widgets that this carrier does not use.
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_01", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_02", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_03", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_bg_01", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_bg_02", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_bg_03", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("num_bg01", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("num_bg02", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("num_bg03", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_ring_01", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_ring_02", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_ring_03", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub01", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub02", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub03", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub01extra", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub02extra", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub03extra", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_change_01", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_bg01", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_bg02", false));
		// Registers the shield cooldown, so Shield is refused while this ticker runs.
		this.messageTickers.AddTicker(MessageType.Shield, Singleton<GameContext>.Instance.player_shield_cold);
		// With ClampForever each clip holds its last frame, which keeps the shield up or down
		// between plays.
		this.shieldGo.animation["up_01"].wrapMode = WrapMode.ClampForever;
		this.shieldGo.animation["down_01"].wrapMode = WrapMode.ClampForever;
		this.shieldGo.animation.Play("down_01", PlayMode.StopAll);
		// Swaps the crouch button for the shield button on the same HUD slot.
		GameObjectPool.Instance.FindComponent<UISprite>("war_01_crouch_01").enabled = false;
		GameObjectPool.Instance.FindComponent<BoxCollider>("war_01_crouch_01").enabled = false;
		GameObjectPool.Instance.FindComponent<UISprite>("war_01_shield_01").enabled = true;
		GameObjectPool.Instance.FindComponent<BoxCollider>("war_01_shield_01").enabled = true;
		FuncData<float> shieldProgress = new FuncData<float>();
		UISprite icon = GameObjectPool.Instance.FindComponent<UISprite>("war_01_shield_01");
		// Feeds the shield button's progress bar. The icon is fully opaque once the cooldown
		// reaches 1 and half transparent while it is still cooling down.
		shieldProgress.func = () =>
		{
			float percent = this.messageTickers.CountDownPercent(MessageType.Shield);
			if (percent >= 1f)
			{
				icon.alpha = 1f;
				return percent;
			}
			icon.alpha = 0.5f;
			return percent;
		};
		GameObjectPool.Instance.FindComponent<FuncProgress>("war_01_shield_01").theData = shieldProgress;
		this.dpi = Screen.dpi;
	}

	/// <summary>
	/// An Attack request restarts the state machine in Attack unless the carrier is dying or
	/// reloading, and in those two states it is dropped. Every other state goes to the base
	/// handling.
	/// </summary>
	public override void ChangeState(CombatantStateType itemStateType, params object[] messages)
	{
		if (itemStateType != CombatantStateType.Attack)
		{
			base.ChangeState(itemStateType, messages);
		}
		else if (this.CurrentEnum != CombatantStateType.Die && this.CurrentEnum != CombatantStateType.Reload)
		{
			this.RestartWithState(itemStateType, messages);
		}
	}

	/// <summary>
	/// A shot applies damage only if the shared aim ray hits something. The shot counter and the
	/// ammo display update either way.
	/// </summary>
	public override void Damage(IWeapon weapon)
	{
		AbsShooterHit hit = null;
		if (InputSoldierController.GetAimHit(out hit))
		{
			SingletonScript<GameManager>.Instance.Attack(hit.gameObject, base.gameObject, hit);
		}
		GameContext context = Singleton<GameContext>.Instance;
		context.og_shot_count++;
		this.UpdateCart();
	}

	/// <summary>
	/// Returns Vector3.zero when the aim ray hits nothing, so callers cannot tell that case apart
	/// from a real hit at the origin.
	/// </summary>
	public override Vector3 GetAimPosition()
	{
		AbsShooterHit absShooterHit = null;
		if (InputSoldierController.GetAimHit(out absShooterHit))
		{
			return absShooterHit.point;
		}
		return Vector3.zero;
	}

	public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
	{
		// Player feedback runs first. The base handler then gets an empty array instead of the
		// messages passed in.
		InputCarrierController.HandlePlayer<T>(this, source, switchMessage);
		base.Handle<T>(source, switchMessage, new object[0]);
	}

	/// <summary>
	/// The player's feedback on hits, blasts and warnings, for the carrier and the soldier player
	/// alike.
	/// </summary>
	public static void HandlePlayer<T>(AbsItem player, IMessageHandler source, SwitchMessage<MessageType, T> switchMessage)
	{
		// Each Case handles one message type and payload type. Explode has two cases, one with a
		// world position and one with a skill item.
		switchMessage.Case<AbsItem, AbsShooterHit>(MessageType.Hitted, (AbsItem item, AbsShooterHit hit) => {
			Singleton<TaskManager>.Instance.Submit(new UIPlayerAttackedTask(item));
			SingletonScript<ShooterGameTricker>.Instance.shakeScale = 0.03f;
			SingletonScript<ShooterGameTricker>.Instance.startShake = true;
		}).Case<Vector3>(MessageType.Explode, (Vector3 position) => {
			// The shake fades with distance from the player and has a floor: at 5 units it is 1 -
			// 5/20 = 0.75, and at 16 units or more it is 0.2. The attacked flash is skipped when
			// the player caused the blast.
			SingletonScript<ShooterGameTricker>.Instance.shakeScale = Mathf.Max(1f - Vector3.Distance(position, player.selfTransform.position) / 20f, 0.2f);
			SingletonScript<ShooterGameTricker>.Instance.startShake = true;
			if (source != player)
			{
				Singleton<TaskManager>.Instance.Submit(new UIPlayerAttackedTask(null));
			}
		}).Case<AbsSkillItem>(MessageType.Explode, (AbsSkillItem skillItem) => {
			// Same falloff as the position case, measured from the skill item's transform.
			SingletonScript<ShooterGameTricker>.Instance.shakeScale = Mathf.Max(1f - Vector3.Distance(skillItem.gameObject.transform.position, player.selfTransform.position) / 20f, 0.2f);
			SingletonScript<ShooterGameTricker>.Instance.startShake = true;
			if (source != player)
			{
				Singleton<TaskManager>.Instance.Submit(new UIPlayerAttackedTask(null));
			}
		}).Case<GrenadeSkill>(MessageType.Warning, (GrenadeSkill theSkill) => Singleton<TaskManager>.Instance.Submit(new UIWarningTask("war_01_warning101", 3f))).Case<RpgSkill>(MessageType.Warning, (RpgSkill theSkill) => Singleton<TaskManager>.Instance.Submit(new UIWarningTask("war_01_warning102", 3f)));
	}

	public override bool IsShowDamage()
	{
		return false;
	}

	/// <summary>
	/// Copies the cover's blindage info to the camera and hides the buttons numbered 51 and 52
	/// along with their boxes before the base arrival logic runs. The cast assumes every blindage
	/// is an AbsBlindage.
	/// </summary>
	public override void OnArrive(IBlindage blindage)
	{
		AbsBlindage absBlindage = (AbsBlindage)blindage;
		SingletonScript<CameraAction>.Instance.SetBlindageInfo(absBlindage.blindageInfo);
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52box", false));
		Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51box", false));
		base.OnArrive(blindage);
	}

	public virtual void OnComboTrigger()
	{
		this.playerTag.combo.ComboTrigger();
	}

	/// <summary>
	/// Clears the extra skill's name in GameContext so a later scene does not create it again. It
	/// then stops the skill and swallows any exception.
	/// </summary>
	private void OnDestroy()
	{
		try
		{
			Singleton<GameContext>.Instance.player_skill_extra = string.Empty;
			if (this.extraSkill != null)
			{
				this.extraSkill.Stop();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Turns a drag into a camera turn. Deltas strictly between -1 and 1 count as zero on that
	/// axis, and Y is inverted to get pitch. The divisor is dpi * 1.5, or 200 when the DPI is
	/// unknown. For example, at 320 DPI the divisor is 480, so a 48-pixel horizontal drag gives 0.1
	/// yaw. Nothing happens while the game is paused or CanDrag is false.
	/// </summary>
	public void OnDrag(GameObject go, Vector2 delta)
	{
		if (Time.timeScale > 0f && this.CanDrag)
		{
			float yawDelta = 0f;
			float pitchDelta = 0f;
			if (delta.x >= 1f)
			{
				yawDelta = delta.x / ((this.dpi <= 0f ? 200f : this.dpi * 1.5f));
			}
			if (delta.y >= 1f)
			{
				pitchDelta = delta.y * -1f / ((this.dpi <= 0f ? 200f : this.dpi * 1.5f));
			}
			if (delta.x <= -1f)
			{
				yawDelta = delta.x / ((this.dpi <= 0f ? 200f : this.dpi * 1.5f));
			}
			if (delta.y <= -1f)
			{
				pitchDelta = delta.y * -1f / ((this.dpi <= 0f ? 200f : this.dpi * 1.5f));
			}
			this.Rotate(new Vector3(pitchDelta, yawDelta, 0f), 1f);
		}
	}

	public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
		// The state is published before each tick so other code can read the player's current
		// state from GameContext.
		Singleton<GameContext>.Instance.playerState = stateType;
		IEnumerator baseTick = base.OnTick(stateType, input);
		while (baseTick.MoveNext())
		{
			object step = baseTick.Current;
			yield return step;
		}
	}

	public override IEnumerator OnTransition(CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
		// Only the Attack state has its own transition work. Every other state gets a single empty
		// step.
		if (stateType != CombatantStateType.Attack)
		{
			yield return null;
		}
		else
		{
			IEnumerator transition = this.AttackCTran();
			while (transition.MoveNext())
			{
				yield return transition.Current;
			}
		}
	}

	/// <summary>
	/// While the shield is up, a CURRENT_HP change is scaled so that only (1 - player_shield_def)
	/// of the loss stays. For example, going from 100 to 60 HP with a def of 0.75 gives a loss of
	/// 40, which becomes 10, so the new value is 90. Other keys, and any HP change made without the
	/// shield, pass through unchanged.
	/// </summary>
	public override void OnValueDictChange<T>(string key, ref T value, [Optional] T oldValue, AbsOperator valueOperator)
	{
		if (!"CURRENT_HP".Equals(key) || !this.isShield)
		{
			base.OnValueDictChange<T>(key, ref value, oldValue, valueOperator);
		}
		else
		{
			int newHp = Convert.ToInt32(value);
			int oldHp = Convert.ToInt32(oldValue);
			int hpLoss = oldHp - newHp;
			// The int cast truncates toward zero. A negative loss, that is a heal, is scaled the
			// same way.
			hpLoss = (int)((1f - Singleton<GameContext>.Instance.player_shield_def) * (float)hpLoss);
			value = (T)Convert.ChangeType(oldHp - hpLoss, typeof(T));
			base.OnValueDictChange<T>(key, ref value, oldValue, valueOperator);
		}
	}

	public override void Recoil(IWeapon weapon)
	{
		Singleton<TaskManager>.Instance.Submit(new UICrossHairScaleTask());
		SingletonScript<CameraAction>.Instance.Recoil(0.1f);
		this.UpdateCart();
	}

	/// <summary>
	/// Reloads only when the magazine is not full. The reload UI shows for rld seconds, and then
	/// the magazine is refilled and the ammo display updated. A full magazine costs one empty step.
	/// </summary>
	public override IEnumerator ReloadC(IWeapon weapon)
	{
		float reloadTime;
		WeaponInfo cart = this.weapon.GetWeaponInfo();
		if (cart.currentCart < cart.cart)
		{
			reloadTime = cart.rld;
			Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(true, reloadTime));
			yield return new WaitForSeconds(reloadTime);
			Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(false, 0f));
			cart.currentCart = cart.cart;
			GameObjectPool.Instance.FindComponent<UISprite>("war_01_ring_02").enabled = false;
			this.UpdateCart();
		}
		else
		{
			yield return null;
		}
	}

	private void Rotate(Vector3 offset, float t)
	{
		SingletonScript<CameraAction>.Instance.Rotate(offset, t);
	}

	/// <summary>
	/// Raises the shield only when its cooldown is idle and it is not already up. Extra presses are
	/// ignored.
	/// </summary>
	public void Shield()
	{
		if (!this.messageTickers.IsRunning(MessageType.Shield))
		{
			if (!this.isShield)
			{
				base.StartCoroutine(this.ShieldC());
			}
		}
	}

	/// <summary>
	/// The cooldown starts as the shield goes up, not when it comes down. The shield stays up for
	/// player_shield_time seconds.
	/// </summary>
	public IEnumerator ShieldC()
	{
		this.shieldGo.animation.Play("up_01", PlayMode.StopAll);
		this.messageTickers.Trigger(MessageType.Shield);
		this.isShield = true;
		yield return new WaitForSeconds(Singleton<GameContext>.Instance.player_shield_time);
		this.isShield = false;
		this.shieldGo.animation.Play("down_01", PlayMode.StopAll);
	}

	/// <summary>
	/// Leaves the carrier body as its only entry in bodies, registers with the player camp
	/// commander and starts in the default cover with the idle HUD.
	/// </summary>
	public override void Start()
	{
		base.Start();
		this.bodies.Clear();
		this.bodies.Add(base.gameObject.transform.FindChild("carrier_body"));
		GameObjectPool.Instance.FindComponent<PlayerCampCommader>("_GameCommander").AddCombatant(this);
		this.blindage = AbsSingletonBlindageGroup<PlayerBlindageGroup>.Instance.defaultBlindage;
		Singleton<TaskManager>.Instance.Submit(new UIShowSniperUITask(false));
		Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
		Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
		this.weapon.isRandomTrajectory = true;
	}

	public override void Update()
	{
		base.Update();
		// These keys form an else-if chain, so only one of F down, F up and Space up is handled
		// per frame.
		if (Input.GetKeyDown(KeyCode.F))
		{
			Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(true));
		}
		else if (Input.GetKeyUp(KeyCode.F))
		{
			Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(false));
		}
		else if (Input.GetKeyUp(KeyCode.Space))
		{
			Singleton<TaskManager>.Instance.Submit(new PlayerShield());
		}
		// Handles three aim cases. With no item under the ray, the carrier reports not aimed. With
		// an item that has an extra hit, it sends AimedExtra to the extra hit's item. With an item
		// alone, it sends Aimed to that item. In the last two cases the previous target gets
		// UnAimed when the target changes, and oldAimItem always tracks the main item, not the
		// extra one.
		if (!InputSoldierController.GetAimHit(out this.aimHit))
		{
			Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(false));
		}
		else
		{
			AbsItem aimedItem = this.aimHit.gameObject.GetComponent<AbsItem>();
			if (aimedItem == null || this.aimHit.extraHit != null)
			{
				if (aimedItem == null || this.aimHit.extraHit == null)
				{
					Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(false));
				}
				else
				{
					AbsItem extraItem = this.aimHit.extraHit.gameObject.GetComponent<AbsItem>();
					Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(SingletonScript<GameManager>.Instance.Handle<bool>(this, extraItem, MessageType.AimedExtra, new object[0])));
					if (this.oldAimItem != aimedItem)
					{
						SingletonScript<GameManager>.Instance.Handle<bool>(this, this.oldAimItem, MessageType.UnAimed, new object[0]);
					}
					this.oldAimItem = aimedItem;
				}
			}
			else
			{
				Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(SingletonScript<GameManager>.Instance.Handle<bool>(this, aimedItem, MessageType.Aimed, new object[0])));
				if (this.oldAimItem != aimedItem)
				{
					SingletonScript<GameManager>.Instance.Handle<bool>(this, this.oldAimItem, MessageType.UnAimed, new object[0]);
				}
				this.oldAimItem = aimedItem;
			}
		}
		this.playerTag.Update();
	}

	/// <summary>
	/// Publishes the current and maximum magazine counts under fixed GameContext keys.
	/// </summary>
	private void UpdateCart()
	{
		Singleton<GameContext>.Instance.SetKv<int>("og_cart_current", this.weapon.GetWeaponInfo().currentCart, new object[0]);
		Singleton<GameContext>.Instance.SetKv<int>("og_cart", this.weapon.GetWeaponInfo().cart, new object[0]);
	}
}
