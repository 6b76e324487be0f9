/*
 * Plays a slow-motion shot as a scripted camera sequence. A follow camera moves from the player's
 * view to a close-up beside the bullet, tracks it in flight, then turns toward the end point as
 * the bullet reaches it. The weapon overload of ShootC takes start poses from the player camera or
 * the weapon's fire position and hands them to the pose overload. That overload runs four timed
 * phases on real time and invokes onStart, onHit and, hitTime seconds later, onEnd.
 */
using UnityEngine;
using System.Collections;
using System;
using Random = UnityEngine.Random;
using Jalrinor.Cs;

public class BulletTime : MonoBehaviour
{
    public Transform bulletTrans;                   //子弹trans
    public Transform cameraWrapper;                 //相机所属wrapper
    public Transform particleTrans;                 //粒子效果所属trans(应该与bulletTrans相同)
    public Camera followCamera;
    /// <summary>
    /// This is the FOV the follow camera reaches by the end of the first phase.
    /// </summary>
    public float cameraFov;
    /// <summary>
    /// These are enabled at the start of a shot only when particles are requested.
    /// </summary>
    public ParticleTimer[] particleTimers;
    /// <summary>
    /// Motion blur stays on from the first phase until just before onHit.
    /// </summary>
    public MotionBlur motionBlur;

    public void Shoot(AbsWeapon weapon, Vector3 bulletEndPosition, Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime)
    {
        StartCoroutine(ShootC(weapon, bulletEndPosition, onStart, onHit, onEnd, hitTime));
    }

    public void Shoot(UnityEngine.Vector3 bulletStartPosition, UnityEngine.Quaternion bulletStartRotation,
        UnityEngine.Vector3 cameraStartPosition, UnityEngine.Quaternion cameraStartRotation,
        UnityEngine.Vector3 bulletEndPosition,
        Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime,
        bool showParticle = true)
    {
        StartCoroutine(ShootC(bulletStartPosition, bulletStartRotation,
            cameraStartPosition, cameraStartRotation,
            bulletEndPosition,
            onStart, onHit, onEnd, hitTime, showParticle));
    }

    /// <summary>
    /// Waits two end-of-frames, copies the player camera's FOV to the follow camera, and waits once
    /// more before reading its pose. In a SniperAction the bullet starts at the camera pose with
    /// particles off; otherwise it starts at the weapon's fire position with particles on.
    /// </summary>
    public IEnumerator ShootC(AbsWeapon weapon, Vector3 bulletEndPosition, Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime)
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        if (SingletonScript<CameraAction>.Instance.currentAction is SniperAction)
        {
            var cameraTrans = GameObjectPool.Instance.FindComponent<Transform>("PlayerCamera");
            followCamera.fov = cameraTrans.GetComponent<Camera>().fov;
            yield return new WaitForEndOfFrame();
            var cameraPosition = cameraTrans.position;
            var cameraRotation = cameraTrans.rotation;
            StartCoroutine(ShootC(cameraPosition, cameraRotation,
                cameraPosition, cameraRotation,
                bulletEndPosition,
                onStart, onHit, onEnd, hitTime, false));
        }
        else
        {
            var cameraTrans = GameObjectPool.Instance.FindComponent<Transform>("PlayerCamera");
            followCamera.fov = cameraTrans.GetComponent<Camera>().fov;
            yield return new WaitForEndOfFrame();
            var cameraPosition = cameraTrans.position;
            var cameraRotation = cameraTrans.rotation;
            StartCoroutine(ShootC(weapon.firePosition.transform.position, weapon.firePosition.transform.rotation,
                cameraPosition, cameraRotation,
                bulletEndPosition,
                onStart, onHit, onEnd, hitTime, true));
        }
    }

    public IEnumerator ShootC(Vector3 bulletStartPosition, Quaternion bulletStartRotation,
        Vector3 cameraStartPosition, Quaternion cameraStartRotation,
        Vector3 bulletEndPosition,
        Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime,
        bool showParticle = true)
    {
        if (onStart != null)
            onStart(this);

        if (showParticle)
        {
            for (var i = 0; i < particleTimers.Length; i++)
            {
                particleTimers[i].enabled = true;
            }
        }
        yield return null;

        bulletTrans.position = bulletStartPosition;
        bulletTrans.rotation = bulletStartRotation;
        // tmpCamera holds the pose the camera moves to in the first phase. tmpCamera1 is parented
        // to the bullet so its localPosition gives the camera's offset in bullet space, because
        // setting parent keeps the world pose.
        var tmpCameraTrans = new GameObject("tmpCamera").transform;
        var tmpCameraTrans1 = new GameObject("tmpCamera1").transform;
        var cameraTrans = followCamera.transform;
        cameraTrans.position = cameraStartPosition;
        cameraTrans.rotation = cameraStartRotation;
        tmpCameraTrans1.position = cameraStartPosition;
        tmpCameraTrans1.rotation = cameraStartRotation;
        tmpCameraTrans1.parent = bulletTrans;

        var initFov = followCamera.fov;
        var initTime = Time.realtimeSinceStartup;
        var currentTime = initTime;
        var distance = Vector3.Distance(bulletStartPosition, bulletEndPosition);
        var scale = 1;
        // The phases last 2 s look-at, 2 s follow, 0.07 s pause and 0.2 s final approach, 4.27 s
        // in all, timed with realtimeSinceStartup so Time.timeScale does not stretch them.
        var lookAtTime = 2 * scale;
        var followTime = 2 * scale;
        var waitTime = 0.07f * scale;
        var shootTime = 0.2f * scale;
        // Both distances scale with shot length: at 100 units the bullet creeps 1 to 2 units in
        // the first phase, and the follow point lies 30 to 50 units further on.
        var bulletLookZ = Random.Range(0.01f * distance, 0.02f * distance);
        var bulletFollowZ = Random.Range(0.3f * distance, 0.5f * distance);
        var followStartPosition = bulletStartPosition + bulletStartRotation * new Vector3(0, 0, bulletLookZ);
        // bulletTrans still holds the start pose here, so followPosition is the start point moved
        // bulletLookZ + bulletFollowZ along the start heading.
        var followPosition = bulletTrans.position + bulletTrans.rotation * new Vector3(0, 0, bulletLookZ) +
                                            bulletTrans.rotation * new Vector3(0, 0, bulletFollowZ);

        followCamera.enabled = true;
        // The close-up stays on the same side of the bullet as the player camera, because its x
        // offset takes the sign of the camera's local x under the bullet.
        var offsetX = tmpCameraTrans1.localPosition.x >= 0 ? Random.Range(0.02f, 0.05f) : Random.Range(-0.02f, -0.05f);
        var offsetY = Random.Range(0.02f, 0.05f);
        var offsetZ = Random.Range(-0.05f, -0.15f);
        // Places tmpCamera slightly beside, above and behind the bullet and aims it at the point
        // where the first phase ends.
        tmpCameraTrans.position = bulletTrans.position + bulletTrans.rotation * new Vector3(offsetX, offsetY, offsetZ);
        tmpCameraTrans.rotation = cameraTrans.rotation;
        tmpCameraTrans.LookAt(bulletTrans.position + bulletTrans.rotation * new Vector3(0, 0, bulletLookZ));
        bulletTrans.position = bulletStartPosition;
        bulletTrans.rotation = bulletStartRotation;
        particleTrans.position = bulletStartPosition;
        particleTrans.rotation = bulletStartRotation;
        cameraTrans.position = cameraStartPosition;
        cameraTrans.rotation = cameraStartRotation;
        yield return null;
        // Trails are switched on only after a frame at the start pose, so they begin from there.
        var trs = bulletTrans.GetComponentsInChildren<TrailRenderer>();
        for (var i = 0; i < trs.Length; i++)
        {
            trs[i].enabled = true;
        }
        // Spin is added each frame in proportion to the time spent in the phase, so the roll
        // speeds up within a phase; the final phase uses the largest factor.
        var rotateSpeed = 6f;
        var lookAtRotateSpeed = 12f;
        var shootRotateSpeed = 180f;
        motionBlur.enabled = true;
        // In phase one, usedTime / lookAtTime runs from 0 to about 1; at 1 s of 2, the FOV, bullet
        // offset and camera pose are halfway. The last pass can overshoot 1 slightly, which Lerp
        // clamps.
        while (currentTime <= initTime + lookAtTime)
        {
            var usedTime = currentTime - initTime;
            followCamera.fov = Mathf.Lerp(initFov, cameraFov, usedTime / lookAtTime);
            bulletTrans.position =
                bulletStartPosition + bulletStartRotation * new Vector3(0, 0, usedTime / lookAtTime * bulletLookZ);
            var bulletEulerAngle = bulletTrans.localEulerAngles;
            bulletEulerAngle.z += usedTime * rotateSpeed;
            bulletTrans.localEulerAngles = bulletEulerAngle;
            cameraTrans.position = Vector3.Lerp(cameraStartPosition, tmpCameraTrans.position, usedTime / lookAtTime);
            cameraTrans.rotation = Quaternion.Lerp(cameraStartRotation, tmpCameraTrans.rotation, usedTime / lookAtTime);
            currentTime = Time.realtimeSinceStartup;
            yield return null;
        }

        var tmpStartPosition = cameraTrans.position;
        tmpCameraTrans1.position = cameraTrans.position;
        tmpCameraTrans1.rotation = cameraTrans.rotation;
        tmpCameraTrans1.parent = bulletTrans;
        // The follow end point adds a random offset built from the camera's offset in bullet
        // space: x lies between that x and three times it, y and z between 0 and a third of
        // theirs, all rotated by the start heading.
        var tmpEndPosition = followPosition + bulletStartRotation * new Vector3(UnityEngine.Random.Range(tmpCameraTrans1.localPosition.x, tmpCameraTrans1.localPosition.x * 3), UnityEngine.Random.Range(0f, tmpCameraTrans1.localPosition.y / 3), UnityEngine.Random.Range(0f, tmpCameraTrans1.localPosition.z / 3));

        // In phase two, bullet and camera move linearly while the camera re-aims at the bullet
        // each frame.
        while (currentTime <= initTime + lookAtTime + followTime)
        {
            var usedTime = currentTime - lookAtTime - initTime;
            bulletTrans.position = Vector3.Lerp(followStartPosition, followPosition, usedTime / followTime);
            var bulletEulerAngle = bulletTrans.localEulerAngles;
            bulletEulerAngle.z += usedTime * lookAtRotateSpeed;
            bulletTrans.localEulerAngles = bulletEulerAngle;
            cameraTrans.position = Vector3.Lerp(tmpStartPosition, tmpEndPosition, usedTime / followTime);
            cameraTrans.LookAt(bulletTrans.position);
            currentTime = Time.realtimeSinceStartup;
            yield return null;
        }

        while (currentTime <= initTime + lookAtTime + followTime + waitTime)
        {
            currentTime = Time.realtimeSinceStartup;
            yield return null;
        }

        // tmpCamera is reused only to compute the rotation that faces the end point.
        tmpCameraTrans.position = cameraTrans.position;
        tmpCameraTrans.rotation = cameraTrans.rotation;
        tmpCameraTrans.LookAt(bulletEndPosition);

        var tmpStartRotation = cameraTrans.rotation;
        // In phase four, the bullet covers the rest of the way from followPosition to the end
        // point while the camera turns from its current heading to face it.
        while (currentTime <= initTime + lookAtTime + followTime + waitTime + shootTime)
        {
            var usedTime = currentTime - lookAtTime - followTime - initTime - waitTime;
            bulletTrans.position = Vector3.Lerp(followPosition, bulletEndPosition, usedTime / shootTime);
            var bulletEulerAngle = bulletTrans.localEulerAngles;
            bulletEulerAngle.z += usedTime * shootRotateSpeed;
            bulletTrans.localEulerAngles = bulletEulerAngle;
            cameraTrans.rotation = Quaternion.Lerp(tmpStartRotation, tmpCameraTrans.rotation, usedTime / shootTime);
            currentTime = Time.realtimeSinceStartup;
            yield return null;
        }

        // After the last phase the blur is turned off and onHit runs; one frame later,
        // Handler.HandleDelay schedules onEnd for hitTime seconds on.
        motionBlur.enabled = false;
        Destroy(tmpCameraTrans.gameObject);
        Destroy(tmpCameraTrans1.gameObject);
        if (onHit != null)
            onHit(this);
        yield return null;

        SingletonScript<Handler>.Instance.HandleDelay((message) =>
        {
            if (onEnd != null)
                onEnd(this);
        }, hitTime);
    }
}
