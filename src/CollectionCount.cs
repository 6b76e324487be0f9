/*
 * Shows a badge with the number of collections ShooterData reports as available, hiding both
 * sprite and label when that number is zero or less; Start draws it once.
 */
using UnityEngine;

public class CollectionCount : MonoBehaviour {

    public UISprite us;
    public UILabel text;

    public void Reset()
    {
        int availableCount = ShooterData.Instance.CollectionsAvailableCount();
        if (availableCount > 0)
        {
            us.enabled = true;
            text.enabled = true;
            text.text = availableCount + "";
        }
        else
        {
            us.enabled = false;
            text.enabled = false;
        }
    }

    void Start()
    {
        Reset();
    }
}
