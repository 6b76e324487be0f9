/*
 * Attribute cache for one member: the constructor preloads every attribute on it, inherited ones
 * included, keyed by exact runtime type. A miss falls back to Attribute.GetCustomAttribute through
 * Create, and the base cache also stores null results.
 */
using System;
using System.Reflection;

namespace Jalrinor.Cs.Reflections
{
	public class AttributeCache
		: AbsCache<Type, Attribute>
	{
		public MemberInfo memberInfo;
		public AttributeCache(MemberInfo memberInfo) 
		{
			this.memberInfo = memberInfo;
			Init();
		}

		protected override Attribute Create(Type key)
		{
			return Attribute.GetCustomAttribute(memberInfo, key);
		}

		void Init()
		{
			object[] attributes = memberInfo.GetCustomAttributes(true);
			for(int i = 0; i < attributes.Length; ++i)
			{
				Attribute attribute = attributes[i] as Attribute;
				cache[attribute.GetType()] = attribute;
			}
		}
	}
}
