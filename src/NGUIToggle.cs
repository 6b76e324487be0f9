/*
 * Two-button toggle: Awake finds child buttons whose names contain on or off, hooks their clicks
 * and starts chosen. Choosing shows the on button and hides the off one; unchoosing does the
 * reverse. A click on either button switches the state and passes the change to the group set
 * through SetGroup.
 */
using UnityEngine;

public class NGUIToggle : MonoBehaviour {

    private GameObject off;
    private GameObject on;
    private GameObject page;
    private NGUIToggleGroup group;

    private bool isShow = false;

    void Awake () {
        UIButton[] buttons = GetComponentsInChildren<UIButton>();

        foreach(UIButton b in buttons) {
            UIEventListener.Get(b.gameObject).onClick += ButtonClick;

            // Matching is by substring, so a name such as button_off contains on as well as off
            // and sets both fields; with several matches the last one found wins.
            if(b.name.Contains("on")) {
                on = b.gameObject;
            }

            if(b.name.Contains("off")) {
                off = b.gameObject;
            }
        }

        // Both an on and an off button must have been found by now, as Choose uses them directly.
        Choose();
    }

    private void ButtonClick(GameObject button) {
        if(!isShow) {
            // on is tested first, so a name that contains both is handled as the on button.
            if(button.name.Contains("on")) {
                UnChoose();
                if(group != null) {
                    group.UnChoose(this);
                }
            } else if(button.name.Contains("off")) {
                Choose();
                if(group != null) {
                    group.Choose(this);
                }
            }
        }
    }

    public void Choose() {
        if(page != null) {
            page.SetActiveRecursively(true);
        }
        on.SetActiveRecursively(true);
        off.SetActiveRecursively(false);
    }

    public void SetGroup(NGUIToggleGroup group) {
        this.group = group;
    }

    public void UnChoose() {
        if(page != null) {
            page.SetActiveRecursively(false);
        }
        on.SetActiveRecursively(false);
        off.SetActiveRecursively(true);
    }
}
