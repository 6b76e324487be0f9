/*
 * Reports a property's value. After the base event, it sends a second event under Key with one
 * parameter holding the value's text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryBoolAttribute : AopFlurryAttribute
    {
 
        #region Public Methods

        public override void LogEvent(object obj)
        {
            // The second event is sent even when LogOnce has suppressed the base one. A null obj
            // throws on ToString.
            base.LogEvent(obj);
            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add(Key, obj.ToString());
            FlurryAgent.Instance.logEvent(Key, values);
        }

        #endregion
    }
}
