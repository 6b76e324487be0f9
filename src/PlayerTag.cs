using UnityEngine;

/// <summary>
/// The player's health on the HUD ("war_01_health_03" bar and "war_01_healthnub01" number), and
/// the combo burst ("new_combo") played on each combo kill.
/// </summary>
public class PlayerTag : AbsUITag
{
    public AbsCombatantController acc;
    public Jalrinor.Excel.CharacterInfo characterInfo;

    public UISprite health;
    public UILabel healthNumber;

    public Combo combo = new Combo();

    public PlayerTag(AbsCombatantController acc, Jalrinor.Excel.CharacterInfo characterInfo)
    {
        this.acc = acc;
        this.characterInfo = characterInfo;
        health = GameObjectPool.Instance.FindComponent<UISprite>("war_01_health_03");
        healthNumber = GameObjectPool.Instance.FindComponent<UILabel>("war_01_healthnub01");
    }

    public override void CheckEnabled()
    {
        health.enabled = Enabled;
        healthNumber.enabled = Enabled;
    }

    public override void OnDestroy()
    {
        Enabled = false;
    }

    public override void UpdateInfo()
    {
        int hp = acc.Get<int>("HP");
        health.fillAmount = characterInfo.currentHp * 1f / (hp != 0 ? hp : 1);
        healthNumber.text = characterInfo.currentHp.ToString();
    }

    public override void UpdatePosition()
    {
    }

    public class Combo
    {
        /// <summary>
        /// Plays the combo burst from its start; it is not there on low-level devices.
        /// </summary>
        public void ComboTrigger()
        {
            GameObject go = GameObjectPool.Instance.Find("new_combo");
            if (go != null && go.active)
            {
                foreach (UITweener tweener in go.GetComponentsInChildren<UITweener>())
                {
                    tweener.ResetToBeginning();
                    tweener.PlayForward();
                }
            }
        }
    }
}
