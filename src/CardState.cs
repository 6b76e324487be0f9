/*
 * Defines the card panel screen state, which shows the feature view.
 */
using System.Collections;
using Jalrinor.UI;

public class CardState : AbsShooterDialogCoroutineUIState
{
    public override string GoName()
    {
        return "card_01panel";
    }

    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override string Key()
    {
        return "STATE_CARD";
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        // When the other state is a reward dialog, none of the base suppress steps run.
        if (!(state is RewardDialogState))
        {
            IEnumerator enumerator = base.Suppress(state, messages);
            while (enumerator.MoveNext())
            {
                yield return enumerator.Current;
            }
        }
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // The base steps are replayed inside this coroutine, so the collection reset happens only
        // after they have all finished.
        IEnumerator enumerator = base.Usurp(state, messages);
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
        GameObjectPool.Instance.FindComponent<CollectionAdapter>("_UI").Reset();
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        // As in Suppress, a reward dialog as the other state skips the base usurped steps.
        if (!(state is RewardDialogState))
        {
            IEnumerator enumerator = base.Usurped(state, messages);
            while (enumerator.MoveNext())
            {
                yield return enumerator.Current;
            }
        }
    }
}
