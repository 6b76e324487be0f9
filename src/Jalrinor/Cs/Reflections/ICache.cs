/*
 * Lookup contract that returns the value held for a key.
 */
namespace Jalrinor.Cs.Reflections
{
    public interface ICache<TKey, TValue>
    {
        TValue Get(TKey key);
    }
}
