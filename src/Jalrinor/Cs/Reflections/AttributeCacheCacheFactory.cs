/*
 * Creates the AttributeCacheCache that AbsCacheFactory.Get builds once and then reuses.
 */
namespace Jalrinor.Cs.Reflections
{
	public class AttributeCacheCacheFactory
		: AbsCacheFactory<AttributeCacheCache>
	{
		protected override AttributeCacheCache Create()
		{
			return new AttributeCacheCache();
		}
	}
}
