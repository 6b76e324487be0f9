/*
 * Reflection helpers for intercepted calls. Given a call message, they find the property it
 * targets and the Aop attributes on it. They also create one shared handler instance per handler
 * type. Property accessors are recognised by their get_ or set_ name prefix. The property name is
 * the method name with the first four characters removed. GetAttr, GetMethodAttr and
 * GetPropertyAttr all share sAttrDict, keyed by the called method. GetMethodAttr and
 * GetPropertyAttr return whatever attribute was stored first, cast with as. So if another type's
 * attribute was cached for the method, they return null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using UnityEngine;

namespace Jalrinor.Aop
{
    /// <summary>
    /// Caches attribute, handler and property lookups per called method. The dictionaries are static
    /// and are never cleared.
    /// </summary>
    public static class AopAttributeHelper
    {

        #region Declare

        /// <summary>
        /// Length of the get_ and set_ prefixes. For example, set_Score becomes Score.
        /// </summary>
        private const int FIELD_COUNT = 4;

        private const string METHOD_GET_START = "get_";

        private const string METHOD_SET_START = "set_";

        private static Dictionary<MethodBase, Attribute> sAttrDict = new Dictionary<MethodBase, Attribute>();

        private static Dictionary<Type, IMessageHandler> sMsgHandlerDict = new Dictionary<Type, IMessageHandler>();

        private static Dictionary<MethodBase, PropertyInfo> sPropDict = new Dictionary<MethodBase, PropertyInfo>();

        #endregion

        #region Public

        /// <summary>
        /// Extension method for accessor calls only, since it resolves the property through
        /// GetPropertyInfo.
        /// </summary>
        public static T GetAttr<T>(this IMethodCallMessage callMsg) where T : Attribute
        {
            Attribute attr = null;
            if (!sAttrDict.TryGetValue(callMsg.MethodBase, out attr) || !(attr is T))
            {
                // The cache is shared with the other attribute getters, so a null or another
                // type's attribute cached for the method is looked up again and replaced.
                attr = Attribute.GetCustomAttribute(GetPropertyInfo(callMsg), typeof(T));
                sAttrDict[callMsg.MethodBase] = attr;
            }

            return attr as T;
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor. A type that does not
        /// implement IMessageHandler caches and returns null. Every caller asking for the same type
        /// shares one instance.
        /// </summary>
        public static IMessageHandler GetMessageHandler(Type type)
        {
            IMessageHandler handler = null;
            if (!sMsgHandlerDict.TryGetValue(type, out handler))
            {
                handler = Activator.CreateInstance(type) as IMessageHandler;
                sMsgHandlerDict.Add(type, handler);
            }

            return handler;
        }

        /// <summary>
        /// Reads the attribute from the called method itself. A missing attribute is cached as
        /// null, so reflection runs once per method.
        /// </summary>
        public static AopMethodAttribute GetMethodAttr(IMethodCallMessage callMsg)
        {
            Attribute attr = null;
            if (!sAttrDict.TryGetValue(callMsg.MethodBase, out attr))
            {
                MethodInfo methodInfo = callMsg.MethodBase as MethodInfo;
                attr = Attribute.GetCustomAttribute(methodInfo, typeof(AopMethodAttribute));
                sAttrDict.Add(callMsg.MethodBase, attr);
            }

            return attr as AopMethodAttribute;
        }

        public static AopPropertyAttribute GetPropertyAttr(IMethodCallMessage callMsg)
        {
            Attribute attr = null;
            if (!sAttrDict.TryGetValue(callMsg.MethodBase, out attr))
            {
                attr = Attribute.GetCustomAttribute(GetPropertyInfo(callMsg), typeof(AopPropertyAttribute));
                sAttrDict.Add(callMsg.MethodBase, attr);
            }

            return attr as AopPropertyAttribute;
        }

        /// <summary>
        /// Both the type lookup and GetProperty can yield null. A null property result is cached as
        /// well. For a method name shorter than four characters, Substring throws.
        /// </summary>
        public static PropertyInfo GetPropertyInfo(IMethodCallMessage callMsg)
        {
            PropertyInfo info = null;
            if (!sPropDict.TryGetValue(callMsg.MethodBase, out info))
            {
                info = Type.GetType(callMsg.TypeName).GetProperty(callMsg.MethodName.Substring(FIELD_COUNT));
                sPropDict.Add(callMsg.MethodBase, info);
            }
            return info;
        }

        /// <summary>
        /// False for messages that are not method calls. Any method whose name starts with get_
        /// counts, not only compiler-generated getters.
        /// </summary>
        public static bool IsGetMethod(IMessage message)
        {
            bool isGetMethod = false;
            if (message is IMethodCallMessage)
            {
                var callMsg = message as IMethodCallMessage;
                if (callMsg.MethodName.StartsWith(METHOD_GET_START))
                {
                    isGetMethod = true;
                }
            }
            return isGetMethod;
        }

        public static bool IsSetMethod(IMessage message)
        {
            bool isSetMethod = false;
            if (message is IMethodCallMessage)
            {
                var callMsg = message as IMethodCallMessage;
                if (callMsg.MethodName.StartsWith(METHOD_SET_START))
                {
                    isSetMethod = true;
                }
            }
            return isSetMethod;
        }

        #endregion

    }
}
