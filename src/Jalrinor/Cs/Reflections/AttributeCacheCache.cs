/*
 * Caches one AttributeCache per MemberInfo, building it the first time that member is requested.
 */
using System.Reflection;

namespace Jalrinor.Cs.Reflections
{
	public class AttributeCacheCache
		: AbsCache<MemberInfo, AttributeCache>
	{
		protected override AttributeCache Create(MemberInfo memberInfo)
		{
			return new AttributeCache(memberInfo);
		}
	}
}
