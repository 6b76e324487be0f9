/*
 * Panel state whose back target falls back to STATE_MAIN when there is no previous state or the
 * previous state is a loading screen.
 */
using Jalrinor.Cs;
using Jalrinor.UI;

public abstract class AbsShooterMainCoroutineUIState : AbsShooterPanelCoroutineUIState 
{
    public override AbsUIState LastState
    {
        get
        {
            if (base.LastState == null ||
                base.LastState.Key() == "STATE_LOADING" ||
                base.LastState.Key() == "STATE_LOADING_MISSION")
            {
                // STATE_MAIN itself is exempt and keeps the base value, which may be null or a
                // loading state.
                if (this.Key() != "STATE_MAIN")
                {
                    return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
                }
            }
            return base.LastState;
        }
    }
}
