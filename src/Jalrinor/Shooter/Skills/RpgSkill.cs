/*
 * A rocket launcher skill. Start submits one batch of tasks to the task manager: copy the missile,
 * fly it to target at speed 30 in game time, show an explosion effect and sound there, test hits
 * and explode within radius 4, apply a percent change scaled by skillInfo.num, then stop the
 * skill. A projector object marks the aim point; it is hidden on construction and on Stop, placed
 * and eased by the projector methods, and destroyed in OnDestroy.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.Tasks;
namespace Jalrinor.Shooter.Skills{
	/// <summary>
	/// 火箭筒类技能
	/// </summary>
	public class RpgSkill : AbsInitiativeSkill
	{

    
		/// <summary>
		/// Both projector setters overwrite y with this, so point (5, 0, 3) becomes (5, 12, 3).
		/// </summary>
		static float sHeight = 12f;
		public GameObject firePosition;
		public GameObject missile;

		/// <summary>
		/// Start reads this as the missile's destination and the center of every effect, so set it
		/// first.
		/// </summary>
		public Vector3 target;
        // 轨迹球预制体
        public GameObject projector=ResManager.Instantiate("Prefabs/GrenadeProjector") as GameObject;

        public RpgSkill()
            : base()
        {
            EnableProjector(false);
        }

        /// <summary>
        /// 使能轨迹球
        /// </summary>
        /// <param name="enable"></param>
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


        public override void OnDestroy()
        {
            GameObject.Destroy(projector);
        }


		public override void Start()
		{
			base.Start();
			// The percent amount is negated and truncated: num 0.25 gives -(int)(25) = -25.
			ITask[] tasks={
                         new DuplicateTask(missile),
			new EnableParticleTask(null),
			new MovingTask(missile.transform.position, target, 30f, true,TimeType.Game),
			new DestroyTask(),
            new EffectTask(EffectsManager.EffectType.FX_Explosion_01,target,4f,false),
            new SoundEffectTask("fx_explode2",target,false),
			new HitsInSphereTask(target, 4f, false,"Bip001 HeadBip001 Neck"),
			new ExplodeTask((AbsItem)user, target, 4f, false),
			new ValueOperatorTask(new IntRefOperator("CURRENT_HP", "TARGET_POWER",
                -(int)(skillInfo.num * 100), ValueTypeTest.Percent)
                ,ValueOperatorTask.SourceType.OtherCamp,(AbsItem)user),
			new StopSkillTask(this)
			};
			Singleton<TaskManager>.Instance.Submit(tasks);

            missile.gameObject.SetActiveRecursively(false);
		}


        public override void Stop()
        {
            base.Stop();
            EnableProjector(false);
        }

        /// <summary>
        /// 更新轨迹球的位置
        /// </summary>
        public void UpdateProjector(Vector3 point)
        {
            if (projector != null)
            {
                point.y = sHeight;
                // Moves a tenth of the remaining gap per call: going from x 0 toward 10 gives 1,
                // then 1.9.
                projector.transform.position = Vector3.Lerp(projector.transform.position, point,0.1f);
            }
        }

        public override ISkillUser user
        {
            get
            {
                return base.user;
            }
            set
            {
                base.user = value;
                // Casts user to AbsItem and parents the projector to its transform, so the marker
                // moves with the user.
                projector.transform.parent = ((AbsItem)user).gameObject.transform;
            }
        }
    }
}
