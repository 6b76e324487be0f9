/*
 * Keeps the scene's lists of cover points and cover groups, which are added and removed through
 * Register and Unregister. It answers queries against them: a group by name, the cover nearest to
 * a GameObject with or without the IsAvailable filter, or a random available cover. Distances are
 * measured to each cover's shirkerPosition. Every query reads the live blindages list, so results
 * follow whatever is registered at the moment of the call.
 */
using UnityEngine;
using Jalrinor.Cs;
using System.Collections.Generic;

public class BlindageManager : SingletonScript<BlindageManager>
{
    public List<AbsBlindageGroup> blindageGroups = new List<AbsBlindageGroup>();
    public List<AbsBlindage> blindages = new List<AbsBlindage>();

    public AbsBlindageGroup FindBlindageGroup(string name)
    {
        // Names are compared with string.Equals, so the name must match exactly, including case.
        return blindageGroups.FindOne(blindageGroup => blindageGroup.name.Equals(name));
    }

    /// <summary>
    /// This is a linear scan over covers whose IsAvailable is true. It returns null when the list
    /// is empty or none is available, and on equal distances it keeps the earlier-registered cover
    /// because the comparison is strict.
    /// </summary>
    public AbsBlindage FindNearestAvailableBlindage(GameObject go)
    {
        var minDistance = float.MaxValue;
        AbsBlindage retBlindage = null;
        if (blindages != null)
        {
            for (var i = 0; i < blindages.Count; i++)
            {
                if (blindages[i].IsAvailable)
                {
                    var distance = Vector3.Distance(go.transform.position, blindages[i].shirkerPosition.position);
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        retBlindage = blindages[i];
                    }
                }
            }
        }
        return retBlindage;
    }

    /// <summary>
    /// This is the same scan as FindNearestAvailableBlindage but without the IsAvailable filter, so
    /// a cover whose IsAvailable is false can be returned.
    /// </summary>
    public AbsBlindage FindNearestBlindage(GameObject go)
    {
        var minDistance = float.MaxValue;
        AbsBlindage retBlindage = null;
        if (blindages != null)
        {
            for (var i = 0; i < blindages.Count; i++)
            {

                var distance = Vector3.Distance(go.transform.position, blindages[i].shirkerPosition.position);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    retBlindage = blindages[i];
                }
            }
        }
        return retBlindage;
    }

    public AbsBlindage RandomAvailbleBlindage()
    {
        AbsBlindage retBlindage = null;
        // The Exists check guarantees at least one available entry, which is what lets the retry
        // loop below end; without it a list with nothing available would spin forever.
        if (blindages != null && blindages.Exists(blindage => blindage.IsAvailable))
        {
            while (retBlindage == null)
            {
                // The float overload of Random.Range gets an upper bound just under Count so the
                // truncated index stays in range: with 4 covers the value lies in 0..3.99 and the
                // index in 0..3.
                retBlindage = blindages[(int)Random.Range(0, blindages.Count - 0.01f)];
                if (!retBlindage.IsAvailable)
                {
                    retBlindage = null;
                }
            }
        }
        return retBlindage;
    }

    public AbsBlindage RandomAvailbleBlindage(GameObject go)
    {
        AbsBlindage retBlindage = null;
        if (blindages != null && blindages.Exists(blindage => blindage.IsAvailable))
        {
            while (retBlindage == null)
            {
                retBlindage = blindages[(int)Random.Range(0, blindages.Count - 0.01f)];
                if (!retBlindage.IsAvailable)
                {
                    retBlindage = null;
                }
            }
        }
        return retBlindage;
    }

    /// <summary>
    /// A cover already in the list is ignored, so repeated registration cannot make the random pick
    /// favour it.
    /// </summary>
    public void Register(AbsBlindage blindage)
    {
        if (!blindages.Contains(blindage))
        {
            blindages.Add(blindage);
        }
    }

    public void Register(AbsBlindageGroup blindageGroup)
    {
        if (!blindageGroups.Contains(blindageGroup))
        {
            blindageGroups.Add(blindageGroup);
        }
    }

    public void Unregister(AbsBlindage blindage)
    {
        if (blindages.Contains(blindage))
        {
            blindages.Remove(blindage);
        }
    }

    public void Unregister(AbsBlindageGroup blindageGroup)
    {
        if (blindageGroups.Contains(blindageGroup))
        {
            blindageGroups.Remove(blindageGroup);
        }
    }
}
