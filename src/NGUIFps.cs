/*
 * Shows the average frames per second in a label, refreshed every updateInterval seconds.
 */
using UnityEngine;

public class NGUIFps : MonoBehaviour
{
    public UILabel uiLabel;

    public float updateInterval = 0.5f;

    private float accum = 0;
    private int frames = 0;
    private float timeleft;

    void Start(){
        uiLabel = GetComponent<UILabel>();
        timeleft = updateInterval;
    }

    void Update(){
        timeleft -= Time.deltaTime;
        // Each frame adds its rate, timeScale over deltaTime; 25 frames of 0.02 s at timeScale 1
        // average to 50.00 FPS.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if(timeleft <= 0){
            uiLabel.text = string.Format("{0:F2} FPS", accum / frames);
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
}
