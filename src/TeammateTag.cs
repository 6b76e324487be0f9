/*
 * An NGUI head tag that tracks a world point and shows a health bar. The constructor finds the
 * panel's labels and sprites by child name and hooks the alpha tween's finish event. Setting
 * Enabled goes through CheckEnabled: enabling shows the tag at once, while disabling plays the
 * fade when a TweenAlpha exists and hides the UI only in OnTweenFinished. Update, which the owner
 * calls every frame, moves and refreshes the tag only while its panel or widget is enabled.
 */
using UnityEngine;


using Jalrinor;
using Jalrinor.Shooter;

public class TeammateTag :AbsUITag 
{
    public AbsCombatantController acc;
    public Camera camera;
    public Camera SwitchCamera;
    public Transform worldTrans;
    public GameObject go;
    public TweenAlpha tweenAlpha;
    public Transform transform;
    public UIPanel uiPanel;
    public UIWidget uiWidget;
    public UILabel enemyName;
    public UILabel enemyLvl;
    public UISprite enemyHp;
    public UISprite enemyIcon;
    public UISprite enemyBg;
    public Jalrinor.Excel.CharacterInfo characterInfo;
    /// <summary>
    /// Pixel position of worldTrans on the game camera; SwitchPoint is that same point mapped into
    /// the UI camera's space.
    /// </summary>
    protected Vector2 screenPoint;
    protected Vector3 SwitchPoint;

    public float yOffset=0.07f;
    /// <summary>
    /// Vertical shift in UI world units added after the screen-to-UI mapping.
    /// </summary>
    public float YOffset = 0.15f;
    protected Vector2 relativeOffset = Vector2.zero;

    public TeammateTag(AbsCombatantController acc, Camera camera,Camera UIcamera, Transform worldTrans,
        GameObject go,Jalrinor.Excel.CharacterInfo characterInfo)
    {
        this.acc = acc;
        this.camera = camera;
        SwitchCamera = UIcamera;
        this.worldTrans = worldTrans;
        this.go = go;
        this.characterInfo = characterInfo;

        tweenAlpha     = go.GetComponent<TweenAlpha>();
        transform      = go.transform;
        uiPanel        = go.GetComponent<UIPanel>();
        uiWidget       = go.GetComponent<UIWidget>();
        enemyName      = go.transform.Find("enemy_info_02_enemyname01").GetComponent<UILabel>();
        enemyLvl       = go.transform.Find("enemy_info_02_enemyname01").GetComponent<UILabel>();
        enemyHp        = go.transform.Find("enemy_info_02_enemyhealth01").GetComponent<UISprite>();
        enemyIcon      = go.transform.Find("enemy_info_02_enemyiteam01").GetComponent<UISprite>();
        enemyBg        = go.transform.Find("enemy_info_02_enemyinfobg01").GetComponent<UISprite>();

        if (tweenAlpha != null)
        {
            EventDelegate.Add(tweenAlpha.onFinished, OnTweenFinished);
        }

        // Applies the starting Enabled value straight away, so the tag appears or fades out as
        // soon as it is built.
        CheckEnabled();
    }

    public override void CheckEnabled()
    {
        if (go != null)
        {
            if (tweenAlpha != null)
            {
                if (Enabled)
                {
                    SetUI(true);
                    tweenAlpha.enabled = false;
                }
                else
                {
                    // Disabling restarts the fade from its first frame each time, then hides the
                    // UI when the fade finishes.
                    tweenAlpha.ResetToBeginning();
                    tweenAlpha.enabled = true;
                    tweenAlpha.PlayForward();
                }
            }
            else
            {
                SetUI(Enabled);
            }
        }
    }

    public override void OnDestroy()
    {
        Enabled = false;

        if (go != null)
        {
            // Deactivates the object at once rather than waiting for the fade that setting Enabled
            // to false has just started.
            go.SetActiveRecursively(false);
        }
    }

    protected void OnTweenFinished()
    {
        SetUI(false);
    }

    public virtual void SetUI(bool enabled)
    {
        if (go.active != enabled)
        {
            go.SetActiveRecursively(enabled);
        }

        if (uiPanel != null)
        {
            // Resets an alpha left below 1, for example by the fade, so the tag is fully visible
            // when shown again.
            if (uiPanel.alpha < 1)
            {
                uiPanel.alpha = 1;
            }
            if (uiPanel.enabled != enabled)
            {
                uiPanel.enabled = enabled;
            }
        }

        if (enemyName != null && enemyName.enabled != enabled)
        {
            enemyName.enabled = enabled;
        }

        if (enemyLvl != null && enemyLvl.enabled != enabled)
        {
            enemyLvl.enabled = enabled;
        }

        if (enemyHp != null && enemyHp.enabled != enabled)
        {
            enemyHp.enabled = enabled;
        }


        if (enemyIcon != null && enemyIcon.enabled != enabled)
        {
            enemyIcon.enabled = enabled;
        }

        if (enemyBg != null && enemyBg.enabled != enabled)
        {
            enemyBg.enabled = enabled;
        }
    }

    public override void Update()
    {
        // && binds tighter than ||, so the tag updates when the panel exists and is enabled, or
        // when the widget exists and is enabled.
        if (uiPanel != null && uiPanel.enabled|| uiWidget != null && uiWidget.enabled)
        {
            UpdatePosition();
            UpdateInfo();
        }
    }

    public override void UpdateInfo()
    {
        // Fill is currentHp / HP, with an HP of zero treated as 1; for example, 4 of 10 gives 0.4.
        enemyHp.fillAmount = characterInfo.currentHp * 1f / (acc.Get<int>("HP")
            != 0 ? acc.Get<int>("HP") : 1);
    }

    public override void UpdatePosition()
    {

        if (camera == null)
        {
            camera = UnityEngine.Camera.main;
        }

        // The tag follows its bone only on high system levels; otherwise it keeps its last
        // position.
        if (SysInfoManager.IsSysLevelHigh)
        {
            screenPoint = (Vector2)camera.WorldToScreenPoint(worldTrans.position);
            // Looks up the UI camera on every update, replacing the one passed to the constructor.
            SwitchCamera = GameObjectPool.Instance.Find("UICamera").GetComponent<UnityEngine.Camera>();
            // Converts screen pixels to the UI camera's world space at depth 0 and lifts the
            // result by YOffset.
            SwitchPoint = SwitchCamera.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
            SwitchPoint.y += YOffset;
            transform.position = SwitchPoint;
        }
        
    }

    #region Property
    public override bool Enabled
    {
        get { return _enabled; }
        set
        {
            _enabled = value;
            CheckEnabled();
        }
    }
    #endregion
}
