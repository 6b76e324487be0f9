/*
 * Creates the TypeInfoCache that AbsCacheFactory.Get builds once and then reuses.
 */
namespace Jalrinor.Cs.Reflections
{
	public class TypeInfoCacheFactory
		: AbsCacheFactory<TypeInfoCache>
	{
		protected override TypeInfoCache Create()
		{
			return new TypeInfoCache();
		}
	}
}
