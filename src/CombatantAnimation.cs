/*
 * Wraps the object's legacy Animation component for a combatant: it cross-fades or blends clips by
 * name, remembers the last cross-faded clip, raises start and end events through virtual methods,
 * and hands out UniRx subjects per clip name.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class CombatantAnimation : MonoBehaviour
{
    public delegate void OnAnimationEnd(string name);

    public delegate void OnAnimationStart(string name);

    public Animation selfAnimation;

    public string currentAnim;

    protected Dictionary<string, Subject<AnimationState>> allTimeSubjects = new Dictionary<string, Subject<AnimationState>>();

    protected Dictionary<string, Subject<AnimationState>> endSubjects = new Dictionary<string, Subject<AnimationState>>();

    public event OnAnimationEnd onAnimationEnd;

    public event OnAnimationStart onAnimationStart;

    public virtual void AnimationEnd(string name)
    {
        if (onAnimationEnd != null)
        {
            onAnimationEnd(name);
        }
    }

    public virtual void AnimationStart(string name)
    {
        if (onAnimationStart != null)
        {
            onAnimationStart(name);
        }
    }

    public virtual void Awake()
    {
        // Caches the component from the Component.animation shortcut; every play method here reads
        // selfAnimation, so a subclass overriding Awake needs to call this.
        selfAnimation = animation;
    }

    public virtual void Blend(string name)
    {
        selfAnimation.Blend(name);
    }

    public virtual void CrossFade(string name)
    {
        // Fade time depends on clip length: a clip longer than 0.3 seconds fades over 0.3 seconds,
        // a shorter one, say 0.25 seconds, over 0.1 seconds.
        if (selfAnimation[name].length > 0.3f)
        {
            selfAnimation.CrossFade(name, 0.3f);
        }
        else
        {
            selfAnimation.CrossFade(name, 0.1f);
        }

        // currentAnim follows only CrossFade calls; Blend leaves it unchanged.
        currentAnim = name;
    }

    public virtual void CrossFade(string name, float fadeLength)
    {
        selfAnimation.CrossFade(name, fadeLength);

        currentAnim = name;
    }

    public AnimationState GetAnim(string name)
    {
        return selfAnimation[name];
    }

    public virtual IObservable<AnimationState> GetEndObservable(string animationName)
    {
        Subject<AnimationState> subject = new Subject<AnimationState>();

        // One subject per clip name is created on first request and returned to every later
        // caller, so all subscribers to a clip share it; end and all-time subjects live in
        // separate dictionaries.
        if (!endSubjects.TryGetValue(animationName, out subject))
        {
            subject = new Subject<AnimationState>();
            endSubjects.Add(animationName, subject);
        }

        return subject;
    }

    public virtual IObservable<AnimationState> GetObservable(string animationName)
    {
        Subject<AnimationState> subject = new Subject<AnimationState>();

        if (!allTimeSubjects.TryGetValue(animationName, out subject))
        {
            subject = new Subject<AnimationState>();
            allTimeSubjects.Add(animationName, subject);
        }

        return subject;
    }
}
