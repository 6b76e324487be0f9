using System;
using System.Collections;
using System.Collections.Generic;

namespace Jalrinor.Core
{
	/// <summary>
	/// A key-value store kept separately for each type. Each key may be backed by registered getter
	/// and setter delegates, or by plain stored values.
	/// </summary>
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
		/// Each table maps a Type to its typed dictionary, so the same key used with two different
		/// types gives two separate entries.
		/// </summary>
		private Hashtable dicts = new Hashtable();

		private Hashtable getDicts = new Hashtable();

		private Hashtable setDicts = new Hashtable();

        
        /// <summary>
        /// A registered getter is used before any stored value. A missing key, or an exception from
        /// the getter, returns default(T).
        /// </summary>
        public T Get<T>(string key)
        {
            try
            {
                Dictionary<string, Func<T>> dictionary = this.GetGetDict<T>();
                if (dictionary.ContainsKey(key))
                {
                    return dictionary[key]();
                }
                return this.GetDict<T>()[key];
            }
            catch (Exception)
            {
            }
            return default(T);
        }

        /// <summary>
        /// The typed dictionary is created the first time it is asked for, so lookups never see a
        /// null.
        /// </summary>
        public Dictionary<string, T> GetDict<T>()
        {
            Type typeFromHandle = typeof(T);
            if (this.dicts.ContainsKey(typeFromHandle))
            {
                return (Dictionary<string, T>)this.dicts[typeFromHandle];
            }
            Dictionary<string, T> dictionary = new Dictionary<string, T>();
            this.dicts[typeFromHandle] = dictionary;
            return dictionary;
        }

        public Dictionary<string, Func<T>> GetGetDict<T>()
        {
            Type typeFromHandle = typeof(T);
            if (this.getDicts.ContainsKey(typeFromHandle))
            {
                return (Dictionary<string, Func<T>> )this.getDicts[typeFromHandle];
            }
            Dictionary<string, Func<T>> dictionary = new Dictionary<string, Func<T>>();
            this.getDicts[typeFromHandle] = dictionary;
            return dictionary;
        }

        public Dictionary<string, Action<T>> GetSetDict<T>()
        {
            Type typeFromHandle = typeof(T);
            if (this.setDicts.ContainsKey(typeFromHandle))
            {
                return (Dictionary<string, Action<T>>)this.setDicts[typeFromHandle];
            }
            Dictionary<string, Action<T>> dictionary = new Dictionary<string, Action<T>>();
            this.setDicts[typeFromHandle] = dictionary;
            return dictionary;
        }

        public void Register<T>(string key, Func<T> getMethod)
        {
            this.GetGetDict<T>()[key] = getMethod;
        }

        /// <summary>
        /// Registering a key again replaces both the getter and the setter.
        /// </summary>
        public void Register<T>(string key, Func<T> getMethod, Action<T> setMethod)
        {
            Dictionary<string, Func<T>> dictionary = this.GetGetDict<T>();
            Dictionary<string, Action<T>> dictionary2 = this.GetSetDict<T>();
            dictionary[key] = getMethod;
            dictionary2[key] = setMethod;
        }

        /// <summary>
        /// A registered setter takes the value in place of the plain store. Register with a getter
        /// only still leaves Set writing to the store, which the getter then hides.
        /// </summary>
        public void Set<T>(string key, T value)
        {
            Dictionary<string, Action<T>> dictionary = this.GetSetDict<T>();
            if (dictionary.ContainsKey(key))
            {
                dictionary[key](value);
            }
            else
            {
                this.GetDict<T>()[key] = value;
            }
        }
	}

}
