/*
 * Defines a boss soldier that, on start, heads to a random available cover of the singleton
 * BossBlindageGroup. It shows its info tag when aimed at and hides it when released. Its message
 * cases are added to the switch before base handling runs.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;

public class BossBlindageGroup : AbsSingletonBlindageGroup<BossBlindageGroup>
{
}

public class BossSoldierController : AISoldierController
{
    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        switchMessage.Case<AbsCombatantController, AbsShooterHit>(MessageType.Damaged, (owner, hit) =>
        {
        })
        .Case<bool>(MessageType.Aimed, () =>
        {
            // In mission type 3, a scannable EnemyTag is shown only while the camera runs a
            // SniperAction and a non-scannable EnemyTag is always shown; any other tag is left as
            // it is.
            if (SingletonScript<GameManager>.Instance.playingSceneParam.missionInfo.type == 3)
            {//mission play
                if (infoTag != null)
                {
                    if (infoTag is EnemyTag && ((EnemyTag)infoTag).isScannable && SingletonScript<CameraAction>.Instance.IsCameraAction(typeof(SniperAction)))
                        infoTag.Enabled = true;
                    else if (infoTag is EnemyTag && !((EnemyTag)infoTag).isScannable)
                        infoTag.Enabled = true;
                }
            }
            else
            {//his play
                if (infoTag != null)
                    infoTag.Enabled = true;
            }
            messageTickers.Trigger(MessageType.Aimed);
            return true;
        })
        .Case(MessageType.UnAimed, () =>
        {
            if (infoTag != null)
                infoTag.Enabled = false;
        });
        base.Handle<T>(source, switchMessage, messages);
    }

    public override void Start()
    {
        base.Start();

        // The Goto state receives the cover chosen by BossBlindageGroup, not by BlindageManager.
        ChangeState(CombatantStateType.Goto, BossBlindageGroup.Instance.RandomAvailableBlindage());
    }
}
