/*
 * Event bus keyed by event type T; the delayed Post takes seconds plus a MonoBehaviour.
 */
using System;
using UnityEngine;

namespace Jalrinor.Events
{
    public interface IBus
    {
        void Clear<T>();

        void ClearAll();

        void Post<T>(T theEvent);

        void Post<T>(T theEvent, float delaySec, MonoBehaviour mono);

        void Register<T>(Action<T> eventListener);

        void Unregister<T>(Action<T> eventListener);
    }
}
