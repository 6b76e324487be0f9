/*
 * Relays NGUI UIEventListener click and press callbacks as its own events, passing the attached
 * obj along. Clicks are debounced through one static timestamp shared by every instance, and
 * presses go to UIActionHandler when no onPress handler is set.
 */
using UnityEngine;
using Jalrinor.UI;

public class NGUIClick : UIEvent
{
    public object obj;
    public delegate void OnClick(GameObject go, object obj);
    public delegate void OnPressed(GameObject go, bool pressed, object obj);

    private static float lastTime = 0;

    public event OnClick onClick;
    public event OnPressed onPress;

    void Awake(){
        UIEventListener.Get(gameObject).onClick += ButtonClick;
        UIEventListener.Get(gameObject).onPress += ButtonPressed;
    }

    private void ButtonClick(GameObject button){
        // Because lastTime is static, a click on any NGUIClick within 0.1 s of the last accepted
        // click on any other is dropped.
        if(Time.realtimeSinceStartup-lastTime > 0.1f){
            lastTime = Time.realtimeSinceStartup;
            DoAction();
            if(onClick != null){
                onClick(gameObject, obj);
            }
        }
    }

    private void ButtonPressed(GameObject button, bool state){
        if(onPress != null){
            onPress(gameObject, state, obj);
        }else{
            UIActionHandler.Instance.HandlePressed(button, state);
        }
    }

    /// <summary>
    /// Only onClick handlers are removed; onPress subscribers remain.
    /// </summary>
    public void ClearListener(){
        onClick = null;
    }
}
