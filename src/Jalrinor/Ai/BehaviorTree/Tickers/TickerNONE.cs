/*
 * Ticker with no work. Tick and Transition each yield a single null step and then finish.
 */
using System.Collections;

namespace Jalrinor.Ai.BehaviorTree.Tickers
{    
    public class TickerNONE<TInput>:AbsTicker<TInput>
    {        
        public TickerNONE()
        {
        }
        public override IEnumerator Tick(TInput input)
        {
            yield return null;
        }

        public override IEnumerator Transition(TInput input)
        {
            yield return null;
        }
    }
}
