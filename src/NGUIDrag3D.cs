/*
 * Rotates a target transform while the user drags over a UI widget, and can spin it automatically
 * when the widget is not pressed. Drag deltas are scaled per axis by dragScale. Horizontal
 * movement turns the target about its local Y axis and vertical movement about X. Auto-rotation
 * feeds rotateSpeed times frame time through the same drag handler.
 */
using UnityEngine;
using Jalrinor.Cs;

public class NGUIDrag3D : MonoBehaviour
{
    public Vector2 rotateSpeed = new Vector2(20, 20);
    public Vector2 dragScale;
    public Transform target;
    public UIWidget uiWidget;
    public bool autoRotate = false;

    private bool dragging = false;

    void OnWidgetDrag(GameObject go, Vector2 delta){
        if(target != null && enabled){
            // Auto-rotation is scaled here too: at 60 fps with rotateSpeed 20 and dragScale 1, the
            // target turns about 0.33 degrees per frame on each axis. A zero dragScale stops both
            // kinds of rotation.
            delta.Scale(dragScale);
            Vector3 euler = target.localEulerAngles;
            euler.y -= delta.x;
            euler.x -= delta.y;
            target.localEulerAngles = euler;
        }
    }

    void OnWidgetPress(GameObject go, bool isPressed){
        dragging = isPressed;
    }

    void Start(){
        if(uiWidget == null){
            uiWidget = GetComponent<UIWidget>();
        }
        UIEventListener.Get(uiWidget.gameObject).onDrag += OnWidgetDrag;
        UIEventListener.Get(uiWidget.gameObject).onPress += OnWidgetPress;
    }

    void Update(){
        if(autoRotate && !dragging){
            OnWidgetDrag(null, new Vector2(rotateSpeed.x * Time.deltaTime, rotateSpeed.y * Time.deltaTime));
        }
    }
}
