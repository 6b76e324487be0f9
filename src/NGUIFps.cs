using UnityEngine;

public class NGUIFps : MonoBehaviour
{
    public UILabel uiLabel;

    /// <summary>
    /// Seconds between frame rate updates.
    /// </summary>
    public float updateInterval = 0.5f;

    private float accum = 0;
    private int frames = 0;
    private float timeleft;

    void Start(){
        uiLabel = GetComponent<UILabel>();
    }

    void Update(){
    }
}
