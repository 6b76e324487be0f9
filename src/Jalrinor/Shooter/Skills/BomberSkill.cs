using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Tasks;

namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// An air strike: a blast on every enemy of its user, each hurting the items of the other camps
    /// around it by skillInfo.num of the user's power.
    /// </summary>
    public class BomberSkill : AbsInitiativeSkill
    {
        public float radius = 4f;

        public override void Start()
        {
            base.Start();
            AbsItem item = (AbsItem)user;
            List<AbsCombatantController> enemies = SingletonScript<GameCommander>.Instance.Enemies(item.camp);
            if (enemies != null)
            {
                // A copy, because the blasts may kill and so remove enemies from the list.
                foreach (AbsCombatantController enemy in enemies.ToArray())
                {
                    UnityEngine.Vector3 position = enemy.transform.position;
                    // The damage operator carries the skill, so a kill by it is counted as a bomber
                    // kill.
                    Singleton<TaskManager>.Instance.Submit(
                        new EffectTask(EffectsManager.EffectType.FX_Explosion_01, position, 4f, false),
                        new SoundEffectTask("fx_explode2", position, false),
                        new HitsInSphereTask(position, radius, false, "Bip001 HeadBip001 Neck"),
                        new ExplodeTask(item, position, radius, false),
                        new ValueOperatorTask(new IntRefOperator("CURRENT_HP", "TARGET_POWER",
                            -(int)(skillInfo.num * 100), ValueTypeTest.Percent, new object[] { this }),
                            ValueOperatorTask.SourceType.OtherCamp, item));
                }
            }
            Stop();
        }
    }
}
