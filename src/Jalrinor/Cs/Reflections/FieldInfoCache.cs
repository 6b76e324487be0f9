/*
 * Field cache for one type: the constructor preloads its public instance and static fields by
 * name. Other names go through Type.GetField, and the base cache stores null results too.
 */
using System;
using System.Reflection;

namespace Jalrinor.Cs.Reflections
{
	public class FieldInfoCache : AbsCache<string, FieldInfo>
	{
		#region 参数
		public Type type;
		#endregion

		#region 初始化函数
		public FieldInfoCache(Type type)
		{
			this.type = type;
			Init();
		}

		protected override FieldInfo Create(string key)
		{
			return type.GetField(key);
		}

		void Init()
		{
			foreach(var fieldInfo in type.GetFields())
			{
				cache[fieldInfo.Name] = fieldInfo;
			}
		}
		#endregion
	}
}
