/*
 * Builds and caches one TypeInfo per Type the first time it is requested.
 */
using System;
using System.Reflection;

namespace Jalrinor.Cs.Reflections
{
	public class TypeInfoCache
		: AbsCache<Type, TypeInfo>
	{
		protected override TypeInfo Create(Type key)
		{
			return new TypeInfo(key);
		}
	}
}
