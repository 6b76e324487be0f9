/*
 * A per-type key/value store. Each value type T gets its own Dictionary<string, T> of stored
 * values, plus optional dictionaries of getter and setter delegates, and each kind is held in a
 * Hashtable keyed by the Type. Get asks the registered getter for T first and falls back to the
 * stored values. Set calls a registered setter first and otherwise stores the value. Because of
 * this, the same key under int and under float are two separate entries, and reading a key with a
 * different T than it was written with finds nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Jalrinor.Core
{
	public class ValueDict
	{
		public const string TARGET_POWER = "TARGET_POWER";

		public const string POWER = "POWER";

		public const string HP = "HP";

		public const string CURRENT_HP = "CURRENT_HP";

		public const string ATK = "ATK";

		public const string SCALE_HP = "SCALE_HP";

		public const string SCALE_ATK = "SCALE_ATK";

		public const string IS_CRI = "IS_CRI";

		/// <summary>
		/// Maps each value Type to its Dictionary&lt;string, T&gt;. The map is filled lazily by
		/// GetDict, and getDicts and setDicts do the same for delegates.
		/// </summary>
		private Hashtable dicts = new Hashtable();

		private Hashtable getDicts = new Hashtable();

		private Hashtable setDicts = new Hashtable();

        
        /// <summary>
        /// Any exception is swallowed and default(T) is returned, so a missing key or a throwing
        /// getter gives 0, null or false rather than an error.
        /// </summary>
        public T Get<T>(string key)
        {
            try
            {
                Dictionary<string, Func<T>> getters = this.GetGetDict<T>();
                if (getters.ContainsKey(key))
                {
                    return getters[key]();
                }
                return this.GetDict<T>()[key];
            }
            catch (Exception)
            {
            }
            return default(T);
        }

        /// <summary>
        /// Creates the dictionary for T on first request and returns the same instance afterwards,
        /// so callers may write into it directly.
        /// </summary>
        public Dictionary<string, T> GetDict<T>()
        {
            Type valueType = typeof(T);
            if (this.dicts.ContainsKey(valueType))
            {
                return (Dictionary<string, T>)this.dicts[valueType];
            }
            Dictionary<string, T> values = new Dictionary<string, T>();
            this.dicts[valueType] = values;
            return values;
        }

        public Dictionary<string, Func<T>> GetGetDict<T>()
        {
            Type valueType = typeof(T);
            if (this.getDicts.ContainsKey(valueType))
            {
                return (Dictionary<string, Func<T>> )this.getDicts[valueType];
            }
            Dictionary<string, Func<T>> getters = new Dictionary<string, Func<T>>();
            this.getDicts[valueType] = getters;
            return getters;
        }

        public Dictionary<string, Action<T>> GetSetDict<T>()
        {
            Type valueType = typeof(T);
            if (this.setDicts.ContainsKey(valueType))
            {
                return (Dictionary<string, Action<T>>)this.setDicts[valueType];
            }
            Dictionary<string, Action<T>> setters = new Dictionary<string, Action<T>>();
            this.setDicts[valueType] = setters;
            return setters;
        }

        /// <summary>
        /// With only a getter registered, Set still falls through to the stored dictionary, but Get
        /// keeps returning the getter's result for that key.
        /// </summary>
        public void Register<T>(string key, Func<T> getMethod)
        {
            this.GetGetDict<T>()[key] = getMethod;
        }

        /// <summary>
        /// Registering again under the same key and type replaces both earlier delegates.
        /// </summary>
        public void Register<T>(string key, Func<T> getMethod, Action<T> setMethod)
        {
            Dictionary<string, Func<T>> getters = this.GetGetDict<T>();
            Dictionary<string, Action<T>> setters = this.GetSetDict<T>();
            getters[key] = getMethod;
            setters[key] = setMethod;
        }

        public void Set<T>(string key, T value)
        {
            Dictionary<string, Action<T>> setters = this.GetSetDict<T>();
            if (setters.ContainsKey(key))
            {
                setters[key](value);
            }
            else
            {
                this.GetDict<T>()[key] = value;
            }
        }
	}

}
