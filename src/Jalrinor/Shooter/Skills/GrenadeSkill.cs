using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.Tasks;

namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// A grenade at target: the blast hurts every item of the other camps within radius by
    /// skillInfo.num of its attacker's power, and tells them of the explosion. Like the rocket, it
    /// is aimed with the projector marker.
    /// </summary>
    public class GrenadeSkill : AbsInitiativeSkill
    {
        static float sHeight = 12f;

        public Vector3 target;

        public float radius = 10f;

        // 轨迹球预制体
        public GameObject projector = ResManager.Instantiate("Prefabs/GrenadeProjector") as GameObject;

        public GrenadeSkill()
            : base()
        {
            EnableProjector(false);
        }

        /// <summary>
        /// 使能轨迹球
        /// </summary>
        public void EnableProjector(bool enable)
        {
            if (projector != null)
            {
                projector.SetActiveRecursively(enable);
            }
        }

        /// <summary>
        /// 初始化轨迹球的位置
        /// </summary>
        public void InitProjector(Vector3 point)
        {
            if (projector != null)
            {
                point.y = sHeight;
                projector.transform.position = point;
            }
        }

        /// <summary>
        /// 更新轨迹球的位置
        /// </summary>
        public void UpdateProjector(Vector3 point)
        {
            if (projector != null)
            {
                point.y = sHeight;
                projector.transform.position = Vector3.Lerp(projector.transform.position, point, 0.1f);
            }
        }

        public override void OnDestroy()
        {
            GameObject.Destroy(projector);
        }

        public override void Start()
        {
            base.Start();
            // The damage operator carries the skill, so a kill by it is counted as a grenade kill.
            ITask[] tasks = {
                new EffectTask(EffectsManager.EffectType.FX_Explosion_01, target, 4f, false),
                new SoundEffectTask("fx_explode2", target, false),
                new HitsInSphereTask(target, radius, false, "Bip001 HeadBip001 Neck"),
                new ExplodeTask((AbsItem)user, target, radius, false),
                new ValueOperatorTask(new IntRefOperator("CURRENT_HP", "TARGET_POWER",
                    -(int)(skillInfo.num * 100), ValueTypeTest.Percent, new object[] { this }),
                    ValueOperatorTask.SourceType.OtherCamp, (AbsItem)user),
                new StopSkillTask(this)
            };
            Singleton<TaskManager>.Instance.Submit(tasks);
        }

        public override void Stop()
        {
            base.Stop();
            EnableProjector(false);
        }
    }
}
