/*
 * Dialog state that, when it takes over, shows any TipsDialog message in NameInputDialog,
 * pre-fills a random player name, runs the base Usurp, then submits a NameInputTask for the
 * pvp_name_txt104 label.
 */
using System.Collections;
using Jalrinor.Tasks;
using System;
using Jalrinor.UI;
using Jalrinor.Cs;
using System.Collections.Generic;

public class NameInputState : AbsShooterDialogCoroutineUIState {
    public override string GoName() {
        return "pvp_name_pvpname01";
    }

    public override ShowType GetShowType() {
        return ShowType.Immediately;
    }

    public override string Key() {
        return "STATE_NAME_INPUT";
    }

    public override bool IsShowFeatureView() {
        return false;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages) {
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>((message) => {
            GameObjectPool.Instance.FindComponent<TipsDialog>("NameInputDialog").Show(message);
        });
        
        // The integer Range excludes its maximum, so the name is Player followed by a number from
        // 1000 to 9998.
        GameObjectPool.Instance.FindComponent<UILabel>("pvp_name_txt104").text = "Player" + UnityEngine.Random.Range(1000, 9999);
        IEnumerator coroutine = base.Usurp(state, messages);
        while(coroutine.MoveNext()) {
            yield return coroutine.Current;
        }

        // The task reads the pre-filled name as the keyboard's starting text.
        Submit(new NameInputTask("pvp_name_txt104"));
    }
}
