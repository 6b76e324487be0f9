/*
 * Shop contracts, split into a store and the items it handles. IStore keeps per-item counts,
 * bought and used flags and costs, plus currencies addressed by an integer index. Each item
 * interface takes the store as an argument and mirrors a store method, e.g.
 * IConsumable.Increase(count, store) beside IStore.Increase(storeItem, count). Purchase and use
 * outcomes reach a StoreListener as a BuyStatus or a UseStatus.
 */
namespace Jalrinor.Stores
{
    public enum StoreEventType
    {
        CurrencyUpdate,

        CurrencyNotEnough
    }

    /// <summary>
    /// Fail_Used mirrors Fail_Bought in BuyStatus, so use and purchase have parallel failure codes.
    /// </summary>
    public enum UseStatus
    { 
        Success,
        Fail,
        Fail_NotEnough,
        Fail_Used,
    }

    public enum BuyStatus
    {
        Success,
        Fail,
        Fail_NotEnough,
        Fail_Bought,
    }

    public interface StoreListener
    {
        void OnBuy(BuyStatus buyStatus);

        void OnUse(UseStatus useStatus);
    }

    /// <summary>
    /// Cost checks and charges come both with and without an explicit costCount.
    /// </summary>
    public interface IStore
    {
        void CostDecrease(StoreItem storeItem);

        void CostDecrease(StoreItem storeItem, int costCount);

        bool CostEnough(StoreItem storeItem);

        bool CostEnough(StoreItem storeItem, int costCount);

        void Decrease(StoreItem storeItem, int count);

        void DecreaseCurrency(int index, int decreaseCount);

        bool GetBought(StoreItem storeItem);

        int GetCostRemaining(StoreItem storeItem);

        int GetCurrency(int index);

        int GetCurrentCount(StoreItem storeItem);

        int GetOneCostCount(StoreItem storeItem);

        bool GetUsed(StoreItem storeItem);

        void Increase(StoreItem storeItem, int count);

        void IncreaseCurrency(int index, int increaseCount);

        /// <summary>
        /// Register and Unregister here, together with the same-named IContinuous methods that take
        /// the store, let the link be made from either side.
        /// </summary>
        void Register(IContinuous storeItem);

        void SetBought(StoreItem storeItem, bool bought);

        void SetCurrency(int index, int count);

        void SetUsed(StoreItem storeItem, bool used);

        void Unregister(IContinuous storeItem);
    }

    public interface IBuy
    {
        void Buy(IStore storeHandler);

        void Buy(StoreListener storeListener, IStore storeHandler);

        void CostDecrease(IStore storeHandler);

        bool CostEnough(IStore storeHandler);

        int GetCostRemaining(IStore storeHandler);

        int GetOneCostCount(IStore storeHandler);

        void OnBuy(IStore storeHandler);
    }

    /// <summary>
    /// Counted items: every method takes a count together with the store, and Buy and Use also have
    /// overloads that report to a StoreListener.
    /// </summary>
    public interface IConsumable
    {
        void Buy(int count, IStore storeHandler);

        void Buy(int count, StoreListener storeListener, IStore storeHandler);

        void CostDecrease(int costCount, IStore storeHandler);

        bool CostEnough(int costCount, IStore storeHandler);

        void Decrease(int count, IStore storeHandler);

        int GetCurrentCount(IStore storeHandler);

        void Increase(int count, IStore storeHandler);

        void OnBuy(int count, IStore storeHandler);

        void OnUse(int count, IStore storeHandler);

        void Use(int count, IStore storeHandler);

        void Use(int count, StoreListener storeListener, IStore storeHandler);
    }

    public interface IContinuous
    {
        void OnHappen(IStore storeHandler);

        void Register(IStore storeHandler);

        void StartListening(IStore storeHandler);

        void StopListening(IStore storeHandler);

        void Unregister(IStore storeHandler);
    }

    /// <summary>
    /// One-time items, tracked by bought and used flags that are read and written through the
    /// store.
    /// </summary>
    public interface INonconsumable
    {
        bool GetBought(IStore storeHandler);

        bool GetUsed(IStore storeHandler);

        void SetBought(bool bought, IStore storeHandler);

        void SetUsed(bool used, IStore storeHandler);
    }

    public interface IUse
    {
        void OnUse(IStore storeHandler);

        void Use(IStore storeHandler);

        void Use(StoreListener storeListener, IStore storeHandler);
    }
}
