/*
 * Gathers the NGUIToggle components beneath it on Start, links each to the group and chooses the
 * first. Unless multiple choice is allowed, choosing a toggle unchooses every other one.
 */
using UnityEngine;

public class NGUIToggleGroup : MonoBehaviour {
    public bool isMultipleChoose = false;

    private NGUIToggle current;
    private NGUIToggle[] toggles;

    public void Choose(NGUIToggle toggle) {
        if(!isMultipleChoose) {
            foreach(NGUIToggle other in toggles) {
                if(other != toggle) {
                    other.UnChoose();
                }
            }
        }
        current = toggle;

        if(current != null) {
            current.Choose();
        }
    }

    void Start () {
        toggles = GetComponentsInChildren<NGUIToggle>();

        foreach(NGUIToggle toggle in toggles) {
            toggle.SetGroup(this);
        }

        // Each toggle already chose itself in its Awake, so in single-choice mode this leaves only
        // the first toggle chosen; there must be at least one toggle.
        Choose(toggles[0]);
    }

    public void UnChoose(NGUIToggle toggle) {
    }
}
