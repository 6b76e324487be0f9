/*
 * Camera action that hands control to three components: FollowTarget, IkRotation and DummyLookAt.
 * Enter turns them on and can start a coroutine that keeps IkRotation aimed at a given point. Exit
 * turns them off and calls Enter on the next action, passing this action as the previous one.
 * Every frame, a ray from the screen centre updates the DummyLookAt target.
 */
using System.Collections;

using UnityEngine;

public class IkAction : MonoBehaviour, ICameraAction, ICameraRotate
{
    public FollowTarget followTarget;
    public IkRotation ikRotation;
    public DummyLookAt dummyLookAt;

    public bool lookAt;

    private Coroutine lookAtRoutine;

    public IkAction()
    {

    }
    public void Enter(ICameraAction lastAction, params object[] messages)
    {
        // Stops any earlier look-at coroutine so that two of them never write ikRotation.euler in
        // the same frame.
        if (lookAtRoutine != null)
        {
            StopCoroutine(lookAtRoutine);
            lookAtRoutine = null;
        }

        if (messages != null && messages.Length > 0)
        {
            // A first message that is not a Vector3 makes this unboxing cast throw.
            lookAtRoutine = StartCoroutine(LookAt((Vector3)messages[0]));
        }

        followTarget.enabled = true;
        ikRotation.enabled = true;
        dummyLookAt.enabled = true;
    }

    public void Exit(ICameraAction nextAction, params object[] messages)
    {
        followTarget.enabled = false;
        ikRotation.enabled = false;
        dummyLookAt.enabled = false;

        // Clearing the flag ends the LookAt loop the next time the coroutine resumes.
        lookAt = false;

        if (nextAction != null)
        {
            nextAction.Enter(this, messages);
        }
    }

    IEnumerator LookAt(Vector3 target)
    {
        lookAt = true;

        while (lookAt)
        {
            // Overwrites euler every frame, so Rotate input has no lasting effect while a look-at
            // is running.
            Vector3 euler = ikRotation.CalcEuler(target);
            ikRotation.euler = euler;

            yield return null;
        }
    }

    public void Refresh()
    {
        
    }

    public void Rotate(Vector3 offset, float t)
    {
        ikRotation.euler = Vector3.Lerp(ikRotation.euler, ikRotation.euler + offset, t);
    }

    void Update()
    {
        RaycastHit hitInfo = new RaycastHit();
        // Only hits farther than 5 units move the target; nearer hits and misses keep the last
        // target.
        if(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector2(Screen.width/2f, Screen.height/2f)), out hitInfo, 9999))
        {
            if (hitInfo.distance > 5)
                dummyLookAt.target = hitInfo.point;
        }
	}
}
