/*
 * Static holders for the two factories the reflection extensions use; the static constructor fills
 * both, and the setters let callers replace them.
 */
namespace Jalrinor.Cs.Reflections
{
	/// <summary>
	/// 缓存工厂
	/// </summary>
	public static class CacheFactories
	{
		static CacheFactories()
		{
			TypeInfoCacheFactory = new TypeInfoCacheFactory();
			AttributeCacheCacheFactory = new AttributeCacheCacheFactory();
		}

		public static TypeInfoCacheFactory TypeInfoCacheFactory { get; set; }

		public static AttributeCacheCacheFactory AttributeCacheCacheFactory { get; set; }
	}
}
