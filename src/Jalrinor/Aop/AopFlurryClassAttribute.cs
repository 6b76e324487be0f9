/*
 * Reports an object's state. After the base event, it sends an event under Key whose parameters
 * are the name and text of each public field. Properties are not included.
 */
using System;
using System.Collections.Generic;
using System.Reflection;  
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryClassAttribute : AopFlurryAttribute
    {
     
        #region Public Methods

        public override void LogEvent(object obj)
        {
            base.LogEvent(obj);
            Dictionary<string, string> values = new Dictionary<string, string>();
            // The parameterless GetFields returns public fields only, both instance and static.
            FieldInfo[] fieldInfo = obj.GetType().GetFields();
            foreach (FieldInfo field in fieldInfo)
            {
                String name = field.Name;
                // A null field value is sent as an empty string.
                String value = Convert.ToString(field.GetValue(obj));
                values.Add(name, value);
            }
            FlurryAgent.Instance.logEvent(Key, values);
        }

        #endregion
    }
}
