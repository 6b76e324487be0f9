/*
 * Badge showing how many daily challenges are done but unclaimed, hidden when there are none. It
 * recounts on Start, on any DailyChallengeInfo event, and when OnReward calls Check; the event
 * registration made in Start is undone in OnDestroy.
 */
using UnityEngine;

public class DailyChallengeCount : MonoBehaviour {
    public UISprite us;
    public UILabel text;
    
    public void Check()
    {
        int availableCount = Jalrinor.Cs.Singleton<DailyChallengeManager>.Instance.AvailableCount();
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

    /// <summary>
    /// The event payload is ignored; any challenge event triggers a full recount.
    /// </summary>
    private void OnDailyChallenge(Jalrinor.Excel.DailyChallengeInfo achievementInfo)
    {
        Check();
    }

    void OnDestroy()
    {
        Jalrinor.Events.EventManager.Instance.Unregister<Jalrinor.Excel.DailyChallengeInfo>(OnDailyChallenge);
    }
    
    void Start()
    {
        Check();

        Jalrinor.Events.EventManager.Instance.Register<Jalrinor.Excel.DailyChallengeInfo>(OnDailyChallenge);
    }
}
