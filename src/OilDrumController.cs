/*
 * A drum item that shows an impact effect on every hit and explodes on its third damage message.
 * The explosion runs area damage, effects and sound as queued tasks, then returns the drum to the
 * recycle pool. Handle adds the two message cases and then passes the message on to the base
 * handler. Start makes the drum's power available to value lookups.
 */
using UnityEngine;
using Jalrinor.Cs;
using static GameObjectRecycle;
using Jalrinor.Shooter.Messages;
using Jalrinor.Tasks;
using Jalrinor.Excel;

public class OilDrumController : AbsItem
{
    public Jalrinor.Excel.CharacterInfo characterInfo;
    public GoRecycleItem recycleItem;
    public AbsBlindage blindage;

    public EffectsManager.EffectType hitEffectType = EffectsManager.EffectType.WFXM_BImpactSoftBodyHole;
    public EffectsManager.EffectType explodeEffectType = EffectsManager.EffectType.WFXM_ExplosiveSmokeGroundSmall;

    /// <summary>
    /// Drops by one per Damaged message; starting from 3, the third damage triggers Explode.
    /// </summary>
    int currentHp = 3;
    
	public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage , params object[] messages)
    {
        switchMessage
            .Case<AbsItem, AbsShooterHit>(MessageType.Hitted, delegate(AbsItem item, AbsShooterHit hit)
            {
                SingletonScript<EffectsManager>.Instance.Effect(hit.point, hit.normal, gameObject.transform, hitEffectType, 5);
            })
            .Case<AbsItem, AbsShooterHit>(MessageType.Damaged, delegate(AbsItem item, AbsShooterHit hit)
            {
                if (currentHp <= 0) return;
                currentHp--;
                if (currentHp <= 0) Explode(hit);
            });

		base.Handle (source, switchMessage, messages);
		
	}

    private void Explode(AbsShooterHit hit)
    {
        // The camp is set before the value task is built, because that task targets the camp other
        // than this item's own.
        this.camp = Camp.Camp0;
        // The position is copied here, so the tasks keep the blast point after the drum has been
        // released to the pool.
        Vector3 position = this.transform.position;
        Singleton<TaskManager>.Instance.Submit(new EffectTask(explodeEffectType, position, 4f, false),
         new SoundEffectTask("fx_explode2", position, false),
            new HitsInSphereTask(position, 8f, false, "Bip001 HeadBip001 Neck"),
            new ExplodeTask(this, position, 8f, false),
            new ValueOperatorTask(new IntRefOperator("CURRENT_HP", "TARGET_POWER", -100, ValueTypeTest.Percent, new object[] { this }),
                ValueOperatorTask.SourceType.OtherCamp,
                this));
        object[] messages = { this };
        SingletonScript<GameManager>.Instance.inputController.Handle(this, MessageType.Explode, messages);
        recycleItem.Release();
    }
	
	void OnEnable()
	{
		currentHp = 3;
	}
	
	void Start()
	{
		// Registers a getter rather than a value, so POWER reads characterInfo every time it is
		// looked up.
		valueDict.Register<int>("POWER", delegate() {
			return characterInfo.power;
		});
	}
}
