/*
 * Pairs a type with its field cache, which is built once in the constructor; GetField looks a
 * field up by name through that cache.
 */
using System;
using System.Reflection;

namespace Jalrinor.Cs.Reflections
{
	/// <summary>
	/// 类的全部信息结构
	/// 1. 保留所有成员的信息
	/// </summary>
	public class TypeInfo
	{
		public Type type;
		
		public FieldInfoCache fieldInfoCache;

		public TypeInfo(Type type)
		{
			this.type = type;
			this.fieldInfoCache = new FieldInfoCache(type);
		}

		public FieldInfo GetField(string name)
		{
			return fieldInfoCache.Get(name);
		}
	}
}
