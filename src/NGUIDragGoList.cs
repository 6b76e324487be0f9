/*
 * Turns drags over a widget into changes of a WeaponGoList's euler offset, then calls Goto with
 * the list's current index.
 */
using UnityEngine;
using Jalrinor.Cs;

public class NGUIDragGoList : MonoBehaviour
{
    public Vector2 dragScale;
    public WeaponGoList target;
    public UIWidget uiWidget;

    void OnWidgetDrag(GameObject go, Vector2 delta){
        if(target != null){
            delta.Scale(dragScale);
            Vector2 euler = target.eulerOffset;
            // Horizontal drag lowers the y offset and vertical drag lowers x, the same mapping
            // NGUIDrag3D uses for rotation.
            euler.y -= delta.x;
            euler.x -= delta.y;
            target.eulerOffset = euler;
            target.Goto(target.currentIndex);
        }
    }

    void Start(){
        if(uiWidget == null){
            uiWidget = GetComponent<UIWidget>();
        }
        UIEventListener.Get(uiWidget.gameObject).onDrag += OnWidgetDrag;
    }
}
