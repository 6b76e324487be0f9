/*
 * Coroutine task that runs the reward screen at the end of a mission. It halves the exp and money
 * rewards on a loss and scales them by the game's exp and cash multipliers. It shows the base and
 * bonus amounts, credits the exp to the player and the money to the item data, and reveals up to
 * three stars for finished mission tasks, 0.4 s apart. A later delayed step animates the labels
 * and the bar, computes the new level, then opens STATE_LEVELUP or submits a RateCheckTask, and
 * enables the result buttons.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Excel;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Tasks;

public class LevelUp : AbsShooterCoroutineTask
{
    public string levelGo;
    public string levelProgressGo;
    public string expGo;
    public string moneyGo;

    /// <summary>
    /// With showStar false the star reveal is skipped and delayTime stays 0, so the final step runs
    /// after 1 s.
    /// </summary>
    public bool showStar = true;

    public LevelUp(string levelGo, string levelProgressGo, string expGo, string moneyGo, bool showStar)
    {
        this.levelGo = levelGo;
        this.levelProgressGo = levelProgressGo;
        this.expGo = expGo;
        this.moneyGo = moneyGo;
        this.showStar = showStar;
    }    

    public override IEnumerator OnProccess()
    {
        // Exp before this reward; the bar animation later starts from this value, since player_exp
        // is increased further down.
        int player_exp_orign = Singleton<GameContext>.Instance.player_exp;

        // win的时候，得到全额经验奖励
        int player_exp_tmp_orig = Singleton<GameContext>.Instance.og_win ? Singleton<GameContext>.Instance.player_exp_tmp : Singleton<GameContext>.Instance.player_exp_tmp / 2;
        // Money follows the same rule as exp: the full amount on a win, integer half on a loss, so
        // 75 becomes 37.
        int player_money_tmp_orig = Singleton<GameContext>.Instance.og_win ? Singleton<GameContext>.Instance.player_money_tmp : Singleton<GameContext>.Instance.player_money_tmp / 2;

        // 根据额外经验倍率，判断额外奖励
        int extra_exp = (int)(player_exp_tmp_orig * (Singleton<GameContext>.Instance.tmp_game_exp - 1f));
        // The multipliers' part above 1 is the bonus: base 100 at 1.5 gives an extra 50, and a
        // multiplier of 1 or less gives 0 or less, which the texts below leave out.
        int extra_money = (int)(player_money_tmp_orig * (Singleton<GameContext>.Instance.tmp_game_cash - 1f));

        NGUIRes.SetText(levelGo, "lv." + Singleton<GameContext>.Instance.player_level);
        // The bar shows progress inside the current level: with steps 100 and 300 and 160 exp it
        // is (160 - 100) / (300 - 100) = 0.3.
        NGUIRes.SetProgress(levelProgressGo, ((float)Singleton<GameContext>.Instance.player_exp - ShooterData.Instance.currentExpStep) / (ShooterData.Instance.nextExpStep - ShooterData.Instance.currentExpStep));

        // [00ff00]...[-] is NGUI colour markup, so the bonus shows in green, as in "+100 [00ff00]+
        // 50[-]".
        string expStr = "+" + player_exp_tmp_orig + (extra_exp > 0 ? " [00ff00]+ " + extra_exp + "[-]" : string.Empty);
        string moneyStr = "+" + player_money_tmp_orig + (extra_money > 0 ? " [00ff00]+ " + extra_money + "[-]" : string.Empty);

        NGUIRes.SetText(expGo, expStr);
        NGUIRes.SetText(moneyGo, moneyStr);

        // 奖励额存入全局
        int player_exp_tmp = (int)(player_exp_tmp_orig * Singleton<GameContext>.Instance.tmp_game_exp);
        // The amount granted is base times multiplier, truncated: 100 at 1.5 gives 150.
        int player_money_tmp = (int)(player_money_tmp_orig * Singleton<GameContext>.Instance.tmp_game_cash);

        // player_exp rises now, before any animation, so later reads of GameContext already see
        // the new total.
        Singleton<GameContext>.Instance.player_exp += player_exp_tmp;
        ThreadHandler.Instance.Run(()=>{ ShooterData.Instance.UpdateItemInfo("Mission", "item01", player_money_tmp, false, true); });
        
        // 提前隐藏
        GameObjectPool.Instance.FindComponent<UISprite>("win_01_star01").enabled = false;
        // All three stars are hidden first, so only the stars of finished tasks show again.
        GameObjectPool.Instance.FindComponent<UISprite>("win_01_star02").enabled = false;
        GameObjectPool.Instance.FindComponent<UISprite>("win_01_star03").enabled = false;

        // Each finished task adds 0.4 s. With all three finished, star one shows at once, star two
        // after 0.8 s, star three after 1.2 s, and the reward step after 2.2 s.
        float delayTime = 0;
        var param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
        if (showStar)
        {
            // taskInfos is read at indices 0 to 2, one per star, and each check stands alone, so
            // star two can show without star one.
            if (param.missionInfo.taskInfos[0].IsFinished())
            {
                GameObjectPool.Instance.FindComponent<UISprite>("win_01_star01").enabled = true;

                TweenScale ts = GameObjectPool.Instance.FindComponent<TweenScale>("win_01_star01");
                TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("win_01_star01");
                ts.ResetToBeginning();
                ts.enabled = true;
                ta.ResetToBeginning();
                ta.enabled = true;
                ShooterSoundManager.Instance.PlayEffect("fx_levelup1", false);

                delayTime += 0.4f;
                // Spawns the UIHalo103Loader particle at the star's world position.
                Singleton<TaskManager>.Instance.Submit(new UIParticleTask(ts.transform.position, "UIHalo103Loader", 1f));
            }

            if (param.missionInfo.taskInfos[1].IsFinished())
            {
                delayTime += 0.4f;
                // delayTime is passed by value at this call, so this star waits for the total so
                // far, not the final one.
                SingletonScript<Handler>.Instance.HandleDelay((message) =>
                {
                    GameObjectPool.Instance.FindComponent<UISprite>("win_01_star02").enabled = true;

                    TweenScale ts = GameObjectPool.Instance.FindComponent<TweenScale>("win_01_star02");
                    TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("win_01_star02");
                    ts.ResetToBeginning();
                    ts.enabled = true;
                    ta.ResetToBeginning();
                    ta.enabled = true;
                    ShooterSoundManager.Instance.PlayEffect("fx_levelup1", true);

                    Singleton<TaskManager>.Instance.Submit(new UIParticleTask(ts.transform.position, "UIHalo103Loader", 1f));
                }, delayTime);
            }

            if (param.missionInfo.taskInfos[2].IsFinished())
            {
                delayTime += 0.4f;
                SingletonScript<Handler>.Instance.HandleDelay((message) =>
                {
                    GameObjectPool.Instance.FindComponent<UISprite>("win_01_star03").enabled = true;

                    TweenScale ts = GameObjectPool.Instance.FindComponent<TweenScale>("win_01_star03");
                    TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("win_01_star03");
                    ts.ResetToBeginning();
                    ts.enabled = true;
                    ta.ResetToBeginning();
                    ta.enabled = true;
                    ShooterSoundManager.Instance.PlayEffect("fx_levelup1", true);

                    Singleton<TaskManager>.Instance.Submit(new UIParticleTask(ts.transform.position, "UIHalo103Loader", 1f));
                }, delayTime);
            }
        }

        // Runs one second after the last star's delay, or after 1 s when no star is shown.
        SingletonScript<Handler>.Instance.HandleDelay((message) => 
        {
            Singleton<TaskManager>.Instance.Submit(new UILabelRandomTask(GameObjectPool.Instance.FindComponent<UILabel>(expGo), 0, player_exp_tmp, expStr, "+{0}", 1f, null));
            Singleton<TaskManager>.Instance.Submit(new UILabelRandomTask(GameObjectPool.Instance.FindComponent<UILabel>(moneyGo), 0, player_money_tmp, moneyStr, "+{0}", 1f, null));
            // The bar goes from the old exp fraction to the fraction after this reward, both
            // within the old level's steps, so it can pass 1: 160 plus 200 with steps 100 and 300
            // goes from 0.3 to 1.3.
            Singleton<TaskManager>.Instance.Submit(new UISpriteProgressTask(GameObjectPool.Instance.FindComponent<UISprite>(levelProgressGo), ((float)player_exp_orign - ShooterData.Instance.currentExpStep) / (ShooterData.Instance.nextExpStep - ShooterData.Instance.currentExpStep), ((float)(player_exp_orign + player_exp_tmp) - ShooterData.Instance.currentExpStep) / (ShooterData.Instance.nextExpStep - ShooterData.Instance.currentExpStep), 0.5f, null));
            
            // 计算是否提升到下一级
            int levelOld = Singleton<GameContext>.Instance.player_level;
            // Read after the earlier addition, so this is the total including this reward.
            int player_exp = Singleton<GameContext>.Instance.player_exp;
            Levelup levelup = null;
            // The black overlay is enabled at alpha 0.01, almost invisible, and stays until one of
            // the branches below turns it off.
            GameObjectPool.Instance.Find("black").SetActiveRecursively(true);
            GameObjectPool.Instance.FindComponent<UISprite>("black").alpha = 0.01f;

            // levelup is a captured local, so the value CalcPlayerInfo writes through its out
            // parameter is the one the second delegate reads.
            ThreadHandler.Instance.Run<int>(() =>
            {
                return ShooterData.Instance.CalcPlayerInfo(player_exp, out levelup);
            },
            (levelNew) =>
            {
                // A result of 1 or more sets the level and the hp from the computed Levelup; a
                // smaller one leaves GameContext as it is and counts as level 1.
                if (levelNew >= 1)
                {
                    // 如果经验大于0，表示到了下一级或更高级
                    Singleton<GameContext>.Instance.player_level = levelNew;
                    Singleton<GameContext>.Instance.player_hp = levelup.hp;
                }
                else
                {
                    // 否则取最低等级
                    levelNew = 1;
                }

                // 如果经验条走完后，如果下一等级大于现在，那么提示等级提升
                if (levelOld < levelNew)
                {
                    // After 0.5 s the bar restarts at 0 and fills to the new level's fraction,
                    // read from GameContext and ShooterData at that moment.
                    SingletonScript<Handler>.Instance.HandleDelay((_) =>
                    {
                        Singleton<TaskManager>.Instance.Submit(new UISpriteProgressTask(GameObjectPool.Instance.FindComponent<UISprite>(levelProgressGo), 0f, ((float)Singleton<GameContext>.Instance.player_exp - ShooterData.Instance.currentExpStep) / (ShooterData.Instance.nextExpStep - ShooterData.Instance.currentExpStep), 0.5f, null));
                    }, 0.5f);

                    // The level label updates at once, before the bar restarts.
                    NGUIRes.SetText(levelGo, "lv." + levelNew);

                    // After 1 s the overlay goes and STATE_LEVELUP opens; the inner check repeats
                    // the outer one and always holds.
                    SingletonScript<Handler>.Instance.HandleDelay((messages) => 
                    {
                        GameObjectPool.Instance.Find("black").SetActiveRecursively(false);

                        if (levelOld < levelNew)
                        {
                            ShooterUIManager.Instance.Next("STATE_LEVELUP");
                        }

                        // The six result buttons are enabled only after the level is known, in
                        // this branch or the one below.
                        GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn01").enabled = true;
                        GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn11").enabled = true;
                        GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn02").enabled = true;
                        GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn12").enabled = true;
                        GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn03").enabled = true;
                        GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn13").enabled = true;
                    }, 1f);
                }
                else
                {
                    GameObjectPool.Instance.Find("black").SetActiveRecursively(false);
                    // RateCheckTask is submitted only when no level was gained.
                    Singleton<TaskManager>.Instance.Submit(new RateCheckTask());

                    GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn01").enabled = true;
                    GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn11").enabled = true;
                    GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn02").enabled = true;
                    GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn12").enabled = true;
                    GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn03").enabled = true;
                    GameObjectPool.Instance.FindComponent<UIWidget>("win_01_btn13").enabled = true;
                }

                // The money reward is logged in both branches, after the level result is handled.
                Singleton<FlurryLogger>.Instance.Bucks_Out("Mission", player_money_tmp);
            });
        }, delayTime + 1f);

        // The coroutine ends after one frame; all later work runs in the delayed handlers and
        // tasks scheduled above.
        yield return null;
    }
}
