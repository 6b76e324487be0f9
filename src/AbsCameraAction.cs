/*
 * Serves as the base component for camera behaviours and holds field of view, shake and rotation
 * settings. Exit clears entered and disables the component. LerpFov sets the camera's field of
 * view between two values. Subclasses supply Init, Recoil, Refresh and Rotate.
 */
using UnityEngine;
using Jalrinor.Cs;

/// <summary>
/// 摄像机表现
/// </summary>
public abstract class AbsCameraAction : MonoBehaviour, ICameraAction, ICameraFov, ICameraRotate, ICameraShake
{
    // 进入状态
    public bool entered = false;

    // 动画时间
    public float cameraFovTime = 0;
    public float shakeTime = 0;

    // 相机
    public Camera targetCamera;

    // 进入动画时间
    public float enterTime = 0.5F;

    // 相机视角
    public float cameraFov = 45F;

    // 震动参数
    public float shake = 1F;
    public float shakePosition = 0.2F;

    // 震动缩放
    public float rotateScale = 0.1F;
    public float rotateT = 1F;
    
    public virtual void Enter(ICameraAction lastAction, params object[] messages)
    {
    }

    public virtual void Exit(ICameraAction nextAction, params object[] messages)
    {
        entered = false;
        // Disabling the component stops Unity's per-frame callbacks until it is enabled again.
        this.enabled = false;
    }

    public virtual void LerpFov(float from, float to, float t)
    {
        if (targetCamera != null)
        {
            // Mathf.Lerp clamps t to the range 0 to 1. From 45 to 60 with t at 0.5, the result is
            // 52.5. Without a camera, the call does nothing.
            targetCamera.fieldOfView = Mathf.Lerp(from, to, t);
        }
    }

    public virtual void SetAcc(int value)
    {
    }

    /// <summary>
    /// 设置动作信息
    /// </summary>
    public virtual void SetAnimInfo(AbsSoldierController.AnimInfo animInfo)
    {
    }

    /// <summary>
    /// 设置参照transform
    /// </summary>
    public virtual void SetReferenceTrans(Transform referenceTrans)
    {
    }

    /// <summary>
    /// 设置震动
    /// </summary>
    public virtual void Shake(float value)
    {
        // Only stores the value in shakeTime; subclasses read it.
        shakeTime = value;
    }

    public abstract void Init();

    /// <summary>
    /// 角色的后坐力
    /// </summary>
    public abstract void Recoil(float value);

    public abstract void Refresh();

    public abstract void Rotate(Vector3 offset, float t);
}
