/*
 * Reflection helpers that read, copy and set fields and properties of objects by name. Field
 * lookups take public and non-public instance fields of the object's runtime type, and GetValue
 * and ToString both build on GetFields. Each SetProperty overload catches any exception and only
 * logs it through Dev.Log.E, so a bad name or type does not throw to the caller.
 */
using System;
using System.Reflection;

namespace Jalrinor.Cs
{
	/// <summary>
	/// 类的反射辅助
	/// </summary>
	public class ClassHelper
	{
		/// <summary>
		/// 复制对象的全部实例字段到新对象
		/// </summary>
		public static T DeepClone<T>(T t)
		{
			// A field-by-field copy: reference-type fields in the clone point at the same objects
			// as the source, so only value-type fields are independent.
			FieldInfo[] fields = t.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			T clone = Activator.CreateInstance<T>();
			for (int i = 0; i < fields.Length; ++i)
			{
				FieldInfo field = fields[i];
				object value = field.GetValue(t);
				field.SetValue(clone, value);
			}
			return clone;
		}

		public static T GetAttribute<T>(MemberInfo memberInfo) where T : Attribute
		{
			return (T)Attribute.GetCustomAttribute(memberInfo, typeof(T));
		}

		public static FieldInfo[] GetFields<T>()
		{
			// Builds a throwaway instance only to learn its type, so T needs a parameterless
			// constructor, and that constructor runs on every call.
			return GetFields<T>(Activator.CreateInstance<T>());
		}

		public static FieldInfo[] GetFields<T>(T t)
		{
			return t.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		public static PropertyInfo[] GetProperties<T>()
		{
			return GetProperties<T>(Activator.CreateInstance<T>());
		}

		public static PropertyInfo[] GetProperties<T>(T t)
		{
			return t.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// 获取对象中名为fieldName的字段的值
		/// </summary>
		public static object GetValue<T>(T t, string fieldName)
		{
			// Null comes back for a null object, a null or empty name, or no field with that
			// exact, case-sensitive name, as well as for a field that holds null.
			if (t != null && !string.IsNullOrEmpty(fieldName))
			{
				foreach (FieldInfo field in GetFields<T>(t))
				{
					if (field.Name.Equals(fieldName))
					{
						return field.GetValue(t);
					}
				}
			}
			return null;
		}

		public static void SetProperty<T>(T obj, string propertyName, object value)
		{
			try
			{
				Type type = typeof(T);
				type.GetProperty(propertyName).SetValue(obj, value, null);
			}
			catch (Exception e)
			{
				Dev.Log.E(e.ToString());
			}
		}

		/// <summary>
		/// 按类型名设置属性，propertyName可以用"."指向子对象的属性
		/// </summary>
		public static void SetProperty(string typeName, object obj, string propertyName, object value)
		{
			try
			{
				// Example: "Jalrinor.Cs.Foo" becomes "Jalrinor.Cs.Foo, Jalrinor.Cs", using the
				// text before the last dot as the assembly name; a name with no dot, or a dot only
				// at index 0, is used as given.
				string qualifiedName = typeName.LastIndexOf(".") <= 0
					? typeName
					: typeName + ", " + typeName.Substring(0, typeName.LastIndexOf("."));
				Type type = Type.GetType(qualifiedName);
				Dev.Log.D("name:" + qualifiedName);
				if (propertyName.Contains("."))
				{
					// Example: "a.b.c" splits at the first dot into "a" and "b.c"; a's value is
					// read, the rest is set on it recursively using a's property type, and then a
					// is written back.
					int dotIndex = propertyName.IndexOf(".");
					string headName = propertyName.Substring(0, dotIndex);
					string restName = propertyName.Substring(dotIndex + 1, propertyName.Length - dotIndex - 1);
					PropertyInfo propertyInfo = type.GetProperty(headName);
					object child = propertyInfo.GetValue(obj, null);
					SetProperty(propertyInfo.PropertyType.FullName, child, restName, value);
					// Writing back matters for struct properties, because GetValue returned a
					// boxed copy and the change would otherwise be lost.
					if (propertyInfo.CanWrite || propertyInfo.PropertyType.IsValueType)
						propertyInfo.SetValue(obj, child, null);
				}
				else
				{
					type.GetProperty(propertyName).SetValue(obj, value, null);
				}
			}
			catch (Exception e)
			{
				Dev.Log.E(e.ToString());
			}
		}

		public static void SetProperty(Type type, object obj, string propertyName, object value)
		{
			try
			{
				type.GetProperty(propertyName).SetValue(obj, value, null);
			}
			catch (Exception e)
			{
				Dev.Log.E(e.ToString());
			}
		}

		/// <summary>
		/// 输出对象的类型名和全部字段的值
		/// </summary>
		public static string ToString<T>(T t)
		{
			if (t == null)
			{
				return null;
			}
			string text = "[";
			string typeName = t.GetType().Name;
			text = text + typeName + "\n";
			FieldInfo[] fields = GetFields<T>(t);
			for (int i = 0; i < fields.Length; ++i)
			{
				// Example: an object of type Point with x=1 and y=2 gives "[Point\n    x:1\n
				// y:2\n]"; a null field value formats as an empty string.
				string line = "    " + fields[i].Name + ":{0}\n";
				text += string.Format(line, fields[i].GetValue(t));
			}
			return text + "]";
		}
	}
}
