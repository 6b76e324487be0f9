/*
 * Holds inspector references for a level-up view: the level label, plus the reward icon and reward
 * count.
 */
using UnityEngine;

public class LevelupAdapter : MonoBehaviour
{
    public UILabel level;
    public UISprite rewardIcon;
    public UILabel rewardCount;
}
