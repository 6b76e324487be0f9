using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// The head tag of an enemy: a copy of an enemy info panel that follows the enemy's UITag point and
/// shows its name, level and health. The widgets are the panel's children named after the panel
/// ("enemy_info_02panel" holds "enemy_info_02_enemyname01" and so on). In a sniper mission a
/// scannable enemy is scanned while its tag shows: onPreScanned is raised and the load countdown
/// runs; hiding the tag stops it.
/// </summary>
public class EnemyTag : AbsUITag
{
    public delegate void OnPreScanned(EnemyTag enemyTag);

    public OnPreScanned onPreScanned;

    public AbsCombatantController acc;
    public Camera camera;
    public Camera SwitchCamera;
    public Transform worldTrans;
    public GameObject go;
    public Jalrinor.Excel.CharacterInfo characterInfo;
    public Jalrinor.Excel.AIInfo aiInfo;

    public UIPanel uiPanel;
    public UILabel enemyName;
    public UILabel enemyLvl;
    public UISprite enemyHp;
    // 扫描标记
    public UISprite target;
    public UISprite loadBg;
    public UISprite loadProgress;
    public UILabel loadTime;

    public bool isScannable;
    public bool isSniper;

    // 扫描时间
    public float scanTime = 2f;
    // 显示了多久
    public float enabledTime;

    /// <summary>
    /// Vertical shift in UI world units added after the screen-to-UI mapping.
    /// </summary>
    public float yOffset = 0.07f;

    public EnemyTag(AbsCombatantController acc, Camera camera, Camera UIcamera, Transform worldTrans,
        GameObject go, Jalrinor.Excel.CharacterInfo characterInfo, Jalrinor.Excel.AIInfo aiInfo, bool isScannable, bool isSniper)
    {
        this.acc = acc;
        this.camera = camera;
        SwitchCamera = UIcamera;
        this.worldTrans = worldTrans;
        this.go = go;
        this.characterInfo = characterInfo;
        this.aiInfo = aiInfo;
        this.isScannable = isScannable;
        this.isSniper = isSniper;

        // "enemy_info_02panel(Clone)" names its widgets "enemy_info_02_...".
        string prefix = go.name.Substring(0, go.name.IndexOf("panel")) + "_";
        uiPanel = go.GetComponent<UIPanel>();
        enemyName = Widget<UILabel>(prefix + "enemyname01");
        enemyLvl = Widget<UILabel>(prefix + "enemylevel01");
        enemyHp = Widget<UISprite>(prefix + "enemyhealth01");
        target = Widget<UISprite>(prefix + "target01");
        loadBg = Widget<UISprite>(prefix + "loadbg01");
        loadProgress = Widget<UISprite>(prefix + "loadprogress01");
        loadTime = Widget<UILabel>(prefix + "loadtime01");

        if (enemyName != null)
        {
            enemyName.text = characterInfo.name;
        }
        if (enemyLvl != null)
        {
            enemyLvl.text = characterInfo.level.ToString();
        }

        CheckEnabled();
    }

    private T Widget<T>(string name) where T : Component
    {
        Transform child = go.transform.Find(name);
        return child != null ? child.GetComponent<T>() : null;
    }

    public override void CheckEnabled()
    {
        SetUI(Enabled);

        if (isSniper && isScannable)
        {
            if (Enabled)
            {
                if (onPreScanned != null)
                {
                    onPreScanned(this);
                }
                Singleton<TaskManager>.Instance.Submit(new UIEnemyLoadTask(this, true, scanTime));
            }
            else
            {
                Singleton<TaskManager>.Instance.Submit(new UIEnemyLoadTask(this, false));
            }
        }
    }

    public virtual void SetUI(bool enabled)
    {
        if (go.active != enabled)
        {
            go.SetActiveRecursively(enabled);
        }
        if (uiPanel != null)
        {
            uiPanel.enabled = enabled;
        }
    }

    public override void OnDestroy()
    {
        _enabled = false;
        go.SetActiveRecursively(false);
    }

    public override void Update()
    {
        if (_enabled)
        {
            enabledTime += Time.deltaTime;
        }
        base.Update();
    }

    public override void UpdateInfo()
    {
        if (enemyHp != null)
        {
            // An HP of zero is taken as 1, so the bar does not divide by zero.
            int hp = acc.Get<int>("HP");
            enemyHp.fillAmount = characterInfo.currentHp * 1f / (hp != 0 ? hp : 1);
        }
    }

    public override void UpdatePosition()
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        Vector3 screenPoint = camera.WorldToScreenPoint(worldTrans.position);
        Vector3 point = SwitchCamera.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
        point.y += yOffset;
        go.transform.position = point;
    }
}
