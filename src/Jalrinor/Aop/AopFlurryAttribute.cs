/*
 * Property attribute that sends an analytics event named Key through FlurryAgent. When LogOnce is
 * set, the event is sent once. A PlayerPrefs integer stored under the same Key records that it was
 * sent, and that flag persists across runs.
 */
using System;
using System.ComponentModel;
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryAttribute : Attribute
    {

        private const int DEFAULT_VALUE = 0;

        private const int LOG_INT_VALUE = 1;

        #region Public Methods

        public virtual void LogEvent(object obj)
        {
            // Sends when LogOnce is off, or when the stored flag is not yet 1.
            if (!LogOnce || !Logged)
            {
                if (LogOnce)
                {
                    Logged = true;
                }
                FlurryAgent.Instance.logEvent(Key);
            }
        }



        #endregion

        #region Properties

        public string Key
        {
            get;
            set;
        }

        public bool Logged
        {
            get
            {
                return PlayerPrefs.GetInt(Key, DEFAULT_VALUE) == LOG_INT_VALUE;
            }
            // Stores 1 whatever value is assigned.
            set
            {
                PlayerPrefs.SetInt(Key, LOG_INT_VALUE);
            }
        }


        /// <summary>
        /// DefaultValue is only metadata. The bool is false by default anyway.
        /// </summary>
        [DefaultValue(false)]
        public bool LogOnce
        {
            get;
            set;
        }

        #endregion
    }
}
