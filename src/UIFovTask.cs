/*
 * Sets the shooter's idle field of view and the camera action's enter time, then moves the camera
 * action's field of view from its current value to fov over time seconds.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Tasks;
using Jalrinor.Cs;


public class UIFovTask : AbsCoroutineTask
{
    public float fov;
    public float time;
    public UIFovTask(float fov, float time)
    {
        this.fov = fov;
        this.time = time;
    }

    public override IEnumerator OnProccess()
    {
        var shooter = SingletonScript<ShooterGameTricker>.Instance;
        shooter.idleFov = fov;
        SingletonScript<CameraAction>.Instance.currentAction.enterTime = time;
        var initFov = SingletonScript<CameraAction>.Instance.currentAction.cameraFov;
        var currentTime = 0f;
        float lastTime = Time.realtimeSinceStartup;
        float deltaTime = Time.realtimeSinceStartup - lastTime;
        while (currentTime <= time)
        {
            // Real time is used, so the change keeps its pace even when Time.timeScale is altered.
            deltaTime = Time.realtimeSinceStartup - lastTime;
            lastTime = Time.realtimeSinceStartup;
            currentTime += deltaTime;
            // Lerp clamps its fraction, so the last frame lands on fov; going from 60 to 40 over
            // 0.5 s gives 50 at 0.25 s.
            SingletonScript<CameraAction>.Instance.currentAction.cameraFov = Mathf.Lerp(initFov, fov, currentTime / time);
            yield return null;
        }
    }

}
