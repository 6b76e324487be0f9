/*
 * Shows or hides an enemy's loading indicator. Hiding disables the panel if there is one, then the
 * background, progress and time widgets; it also calls SetUI(false) and zeroes enabledTime.
 * Showing enables them and counts time down by the game's delta time, updating the label and the
 * fill each frame.
 */
using Jalrinor.Tasks;
using System.Collections;

public class UIEnemyLoadTask : AbsShooterCoroutineTask
{
    private EnemyTag enemyTag;
    private float time;
    private bool show = true;


    public UIEnemyLoadTask(EnemyTag enemyTag, bool show, float time = 0)
    {
        this.enemyTag = enemyTag;
        this.show = show;
        this.time = time;
    }

    public override IEnumerator OnProccess()
    {
        if (!show)
        {
            if (enemyTag.uiPanel != null)
            {
                enemyTag.uiPanel.enabled = false;
            }
            enemyTag.loadBg.enabled = false;
            enemyTag.loadProgress.enabled = false;
            enemyTag.loadTime.enabled = false;
            enemyTag.SetUI(false);
            enemyTag.enabledTime = 0;
        }
        else
        {
            if (enemyTag.uiPanel != null)
            {
                enemyTag.uiPanel.enabled = true;
            }
            enemyTag.loadBg.enabled = true;
            enemyTag.loadProgress.enabled = true;
            enemyTag.loadTime.enabled = true;

            enemyTag.yOffset = 0.15f;
            var totalTime = time;
            while (time >= 0f)
            {
                time -= GameManager.Instance.DeltaTime;
                enemyTag.loadTime.text = time.ToString("0.0");
                // The fill grows as time runs out: with 3 seconds in total and 1.5 left, it is (3
                // - 1.5) / 3 = 0.5, shown beside the label 1.5.
                enemyTag.loadProgress.fillAmount = (totalTime - time) / totalTime;
                yield return null;
            }
        }
    }
}
