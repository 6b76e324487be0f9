/*
 * Singleton blindage group. Instance finds or creates a GameObject named "_" plus the type name
 * and takes its T component from it. Awake keeps the first instance and destroys later duplicate
 * components. Random picks choose from the inherited blindages list.
 */
using Jalrinor.Components;
using Jalrinor.Cs;
using Jalrinor.GameObjects;

public class AbsSingletonBlindageGroup<T> : AbsBlindageGroup where T : AbsSingletonBlindageGroup<T>
{
    private static T sInstance;

    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                T instance = ComponentHelper.Get<T>(GameObjectHelper.FindOrNew("_" + typeof(T).Name));

                sInstance = instance;
                return instance;
            }
            else
            {
                return sInstance;
            }
        }
    }

    public AbsBlindage defaultBlindage;

    public override void Awake()
    {
        // A duplicate destroys only this component, not its GameObject, and base.Awake still runs
        // for it.
        if (sInstance == null || sInstance == this)
        {
            sInstance = this as T;
        }
        else
        {
            Destroy(this);
        }
        base.Awake();
    }

    public virtual AbsBlindage RandomAvailableBlindage()
    {
        AbsBlindage blindage = null;
        // Draws again until it finds an available cover. Returns null if none is available
        // or the list is empty.
        if (blindages == null || !blindages.Exists(b => b != null && b.IsAvailable))
        {
            return null;
        }
        // The Exists check above guarantees at least one non-null available entry, so the loop
        // ends, although the number of draws is random.
        while (blindage == null || !blindage.IsAvailable)
        {
            blindage = RandomBlindage();
        }
        return blindage;
    }

    public virtual AbsBlindage RandomBlindage() 
    {
        // The range stops just below Count, so the floor cast stays in bounds: with Count 3,
        // values from 0 to 2.99 give index 0, 1 or 2.
        return blindages != null && blindages.Count >= 1 ? blindages[(int)UnityEngine.Random.Range(0f, blindages.Count - 0.01f)] : null;
    }
}
