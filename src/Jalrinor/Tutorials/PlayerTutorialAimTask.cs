using Jalrinor.Cs;
using Jalrinor.Tasks;
using UnityEngine;

namespace Jalrinor.Tutorials
{
    /// <summary>
    /// A tutorial's scripted aim: the player stands up and the camera turns onto the target, through
    /// the scope when sniper is set, otherwise over the shoulder.
    /// </summary>
    public class PlayerTutorialAimTask : AbsNormalTask
    {
        private AbsCombatantController target;
        private bool sniper;

        public PlayerTutorialAimTask(AbsCombatantController target, bool sniper)
        {
            this.target = target;
            this.sniper = sniper;
        }

        public override void OnProccess()
        {
            Vector3 position = target.RandomBody().position;
            SingletonScript<CameraAction>.Instance.SetCurrentAction(sniper ? typeof(SniperAction) : typeof(StrafeAction), position);
            ((AbsCombatantController)SingletonScript<GameManager>.Instance.inputController).ChangeState(CombatantStateType.Aim);
        }
    }
}
