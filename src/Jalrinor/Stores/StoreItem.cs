namespace Jalrinor.Stores
{
    /// <summary>
    /// An item a store handles; the store contracts in IStore take it.
    /// </summary>
    public class StoreItem
    {
    }
}
