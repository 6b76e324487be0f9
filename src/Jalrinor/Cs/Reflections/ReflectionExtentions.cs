using System;
using System.Reflection;

namespace Jalrinor.Cs.Reflections
{
	/// <summary>
	/// Reflection扩展
	/// </summary>
	public static class ReflectionExtentions
	{
		#region FieldInfo:获取属性
		/// <summary>
		/// 获取字段信息
		/// </summary>
		/// <param name = "type"></param>
		/// <param name = "fieldName"></param>
		/// <returns></returns>
		public static FieldInfo GetFieldYx(this Type type, string fieldName)
		{
			// Goes through the shared type cache, so each type's public fields are enumerated
			// once.
			return CacheFactories.TypeInfoCacheFactory.Get().Get(type).GetField(fieldName);
		}

		public static object GetValueYx(this FieldInfo fieldInfo, object instance)
		{
			return fieldInfo.GetValue(instance);
		}
		#endregion
	
		#region 得到特性
		/// <summary>
		/// 获取一个MemberInfo对象的指定类型的Attribute。
		/// 例如：获取一个FieldInfo对象的IndexFieldNameAttribute属性
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="memberInfo"></param>
		/// <returns></returns>
		public static T GetCustomAttributeYx<T>(this MemberInfo memberInfo) where T : Attribute
		{
			// Both cache levels fill lazily; the result is null when the member has no attribute
			// of exactly type T.
			return CacheFactories
				.AttributeCacheCacheFactory.Get()
				.Get(memberInfo)
				.Get(typeof(T)) as T;
		}	
		#endregion
	}
}
