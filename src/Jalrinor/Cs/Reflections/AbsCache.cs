using System.Collections.Generic;

namespace Jalrinor.Cs.Reflections
{
	public interface ICache<TKey, TValue>
	{
		TValue Get(TKey key);
	}

	/// <summary>
	/// 抽象缓存
	/// 1. 通过key，找到对应的值
	/// </summary>
	public abstract class AbsCache<TKey, TValue> : ICache<TKey, TValue>
	{
		protected Dictionary<TKey, TValue> cache;

		protected AbsCache()
		{
			cache = new Dictionary<TKey, TValue>();
		}

		#region Get
		/// <summary>
		/// The first lookup holds the lock only briefly; a miss is checked again inside it so Create runs once
		/// per key.
		/// </summary>
		public virtual TValue Get(TKey key)
		{
			TValue value;
			value = default(TValue);
			bool found;
			lock(cache)
			{
				found = cache.TryGetValue(key, out value);
			}
			if (!found) 
			{
				lock(cache) 
				{
					if (!cache.TryGetValue(key, out value)) 
					{
						value = Create(key) ;
						// A null result is stored too, so a failed lookup is not retried.
						cache[key] = value;
					}
				}
			}
			return value;
		} 
		#endregion

		#region Create
		/// <summary>
		/// 获取对应的值
		/// </summary>
		/// <returns>The create.</returns>
		/// <param name = "key">Key.</param>
		protected abstract TValue Create(TKey key);
		#endregion
	}
}
