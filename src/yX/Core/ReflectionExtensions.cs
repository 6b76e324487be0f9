/*
 * Supplies reflection helpers that treat methods, properties and fields alike as members with a
 * type and a settable value, plus attribute lookups. GetMemberType and SetMemberValue choose the
 * method, property or field form by testing the member's kind.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
namespace yX.Core
{
    internal static class  ReflectionExtensions
    {

        /// <summary>
        /// 返回member类型为T的attribute
        /// </summary>
        internal static T GetAttribute<T>(this MemberInfo m)
            where T : System.Attribute
        {
            // Inherited attributes are included and the first match is returned; when none is
            // found the result is null.
            return m.GetCustomAttributes(typeof(T), true).FirstOrDefault() as T;
        }

        /// <summary>
        /// 返回m类型的class类型为T的attribute
        /// </summary>
        internal static T GetAttribute<T>(this Type m)
            where T : System.Attribute
        {
            // Attribute.GetCustomAttribute returns null when the attribute is absent and throws
            // AmbiguousMatchException when more than one is applied.
            return Attribute.GetCustomAttribute(m, typeof(T)) as T;
        }

        /// <summary>
        /// 获取一个MemberInfo的类型
        /// </summary>
        internal static Type GetMemberType(this MemberInfo member)
        {
            if (member is MethodInfo)
            {
                return ((MethodInfo)member).ReturnType;
            }
            else if (member is PropertyInfo)
            {
                return ((PropertyInfo)member).PropertyType;
            }
            else
            {
                // Any member that is neither a method nor a property is cast to FieldInfo, so only
                // these three kinds are accepted.
                return ((FieldInfo)member).FieldType;
            }
        }


        internal static bool HasAttribute<T>(this MemberInfo m) where T : System.Attribute
        {
            return Attribute.IsDefined(m, typeof(T));
        }

        internal static bool HasAttribute<T>(this Type m) where T : System.Attribute
        {
            return Attribute.IsDefined(m, typeof(T));
        }

        internal static void SetMemberValue(this MemberInfo member, object instance, object value)
        {
            if (member is MethodInfo)
            {
                MethodInfo method = (MethodInfo)member;

                // A method with parameters receives value as its only argument; a parameterless
                // method is invoked and value is discarded.
                if (method.GetParameters().Any())
                {
                    object[] mArr = { value };
                    method.Invoke(instance, mArr);
                }
                else
                {
                    method.Invoke(instance, null);
                }
            }
            else if (member is PropertyInfo)
            {
                ((PropertyInfo)member).SetValue(instance, value, null);
            }
            else
            {
                ((FieldInfo)member).SetValue(instance, value);

            }
        }
    }
}
