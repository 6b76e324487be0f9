/*
 * Drives a meter that taps push up and time pulls down. Taps raise targetScore, and each Update
 * decays it, eases currentScore toward it, and fires events near full or empty. StartTap must run
 * first, since taps and updates are ignored while isRunning is false.
 */
using UnityEngine;

public class QuickTap : MonoBehaviour
{
    public delegate void OnEmptyScore();

    public delegate void OnFullScore();

    public bool isRunning = false;

    public float initScore = 50f;

    public float dstScore = 100f;

    public float increaseScoreStep = 10f;

    public float decreaseScoreStep = 5f;

    public float totalTime = 10f;

    public float decreaseTimeStep = 1f;

    public float targetScore;

    public float currentScore;

    protected float lastDecreaseTime = 0f;

    /// <summary>
    /// Example: a currentScore of 50 with a dstScore of 100 gives 0.5.
    /// </summary>
    public float Progress
    {
        get
        {
            return currentScore/dstScore;
        }
    }

    public event OnEmptyScore onEmptyScore;

    public event OnFullScore onFullScore;

    public void Decrease()
    {
        Decrease(decreaseScoreStep);
    }

    public void Decrease(float score)
    {
        this.targetScore -= score;
        this.targetScore = Mathf.Max(0f, this.targetScore);
    }

    public void Increase()
    {
        Increase(increaseScoreStep);
    }

    public void Increase(float score)
    {
        targetScore += score;
        targetScore = Mathf.Min(dstScore, targetScore);
    }

    public void Init()
    {
        this.targetScore = initScore;
    }

	public void OnTap()
	{
        if (!isRunning)
            return;

        Increase();
	}

    public void StartTap()
    {
        isRunning = true;
        // Only targetScore is reset, so currentScore eases in from its previous value.
        Init();
    }

    public void StopTap()
    {
        isRunning = false;
    }

    void Update()
    {
        if (isRunning)
        {
            currentScore = Mathf.Min(dstScore, Mathf.Lerp(currentScore, targetScore, Time.deltaTime * decreaseScoreStep * 2));

            // With the defaults, the target drops 1 × 5 = 5 points per second.
            Decrease(Time.deltaTime * decreaseTimeStep * decreaseScoreStep);

            // The events fire on every frame while the score stays within 1% of either end, not
            // once per crossing.
            if (currentScore >= 0.99 * dstScore && isRunning)
            {
                if (onFullScore != null)
                    onFullScore();
            }
            else if (currentScore <= 0.01 * dstScore && isRunning)
            {
                if (onEmptyScore != null)
                    onEmptyScore();
            }
        }
    }
}
