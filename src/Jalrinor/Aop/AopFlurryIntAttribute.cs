using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryIntAttribute : AopFlurryAttribute
    {

        #region Public Methods

        /// <summary>
        /// Sends the value as a bucket label taken from Range, which is expected in ascending
        /// order.
        /// </summary>
        public override void LogEvent(object obj)
        {
            base.LogEvent(obj);
            // Throws unless the value is a boxed int.
            int num = (int) obj;
            String s = "0";
            Dictionary<string, string> values = new Dictionary<string, string>();

            // No break, so the last bound above the value decides the label, and the last index
            // always gives "last+" instead of a range.
            for (int i = 0; i < Range.Length; i++)
            {
                if (Range[i] > num)
                {
                    if(i == 0){
                        s = Range[0] + "-";
                    }else if(i == Range.Length - 1){
                        s = Range[Range.Length - 1] + "+";
                    }else{
                        s = Range[i - 1] + "~" + Range[i];
                    }
                }
            }
            // Stays "0" when no bound is above the value.
            values.Add(Key, s);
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
