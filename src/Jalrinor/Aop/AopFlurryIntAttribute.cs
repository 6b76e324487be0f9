/*
 * Reports an int property as a bucket label, using the ascending bounds in Range. For example,
 * with Range {10, 50}: the value 5 gives "10-", 20 gives "10~50", and 50 gives "50+".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryIntAttribute : AopFlurryAttribute
    {

        #region Public Methods

        public override void LogEvent(object obj)
        {
            base.LogEvent(obj);
            // Unboxing succeeds only when obj is a boxed int. Any other type throws
            // InvalidCastException.
            int value = (int) obj;
            String label = "0";
            Dictionary<string, string> values = new Dictionary<string, string>();

            // The first bound above the value decides the label; a value at or above every
            // bound gives "last+".
            for (int i = 0; Range.Length > 0 && i <= Range.Length; i++)
            {
                if (i == Range.Length || Range[i] > value)
                {
                    if(i == 0){
                        label = Range[0] + "-";
                    }else if(i == Range.Length){
                        label = Range[Range.Length - 1] + "+";
                    }else{
                        label = Range[i - 1] + "~" + Range[i];
                    }
                    break;
                }
            }
            // Stays "0" when Range is empty.
            values.Add(Key, label);
            FlurryAgent.Instance.logEvent(Key, values);
        }

        #endregion

        #region Properties

        public int[] Range
        {
            get;
            set;
        }

        #endregion
    }
}
