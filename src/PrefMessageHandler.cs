/*
 * Persists settings properties in Unity PlayerPrefs by acting on intercepted property accessor
 * calls. Only SyncPostprocess does work: after a getter runs it replaces the return value with the
 * stored one, and after a setter runs it writes the setter's argument. The key comes from an
 * AopPrefAttribute Key when one is set, otherwise from the type and accessor names, and the same
 * attribute supplies the default used when nothing is stored. Six types are handled: string, int,
 * long, float, bool and DateTime. long and DateTime are kept as text and bool as 1 or 0, and every
 * other type passes through untouched.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using Jalrinor.Aop;
using UnityEngine;
using static Dev;

public class PrefMessageHandler : IMessageHandler
{
    /// <summary>
    /// The lock guards Set only, so two writes never interleave, while Get reads without taking it.
    /// </summary>
    System.Object lockObj = new System.Object();

    #region IMessageHandler Members

    public void AyncPostprocess(System.Runtime.Remoting.Messaging.IMessage message, ref System.Runtime.Remoting.Messaging.IMessageCtrl messageCtrl)
    {
    }

    public void AyncPreprocess(System.Runtime.Remoting.Messaging.IMessage message)
    {
    }

    /// <summary>
    /// When the property cannot be found or its type is not one of the six handled, propertyValue
    /// stays null and returnMessage is left alone, so the caller gets what the real getter
    /// returned.
    /// </summary>
    public void Get(System.Runtime.Remoting.Messaging.IMessage message, ref System.Runtime.Remoting.Messaging.IMessage returnMessage)
    {
        IMethodCallMessage callMessage = message as IMethodCallMessage;

        // get value
        PropertyInfo propertyInfo = AopAttributeHelper.GetPropertyInfo(callMessage);

        System.Object propertyValue = null;
        if (propertyInfo != null)
        {
            // Null means there is no attribute or it gave no default, and in that case the
            // PlayerPrefs overloads without a default are used.
            object defaultValue = GetDefaultValue(callMessage, propertyInfo);

            // switch type
            if (propertyInfo.PropertyType == typeof(string))
            {
                if (defaultValue != null)
                {
                    propertyValue = PlayerPrefs.GetString(GetKey(callMessage, propertyInfo), defaultValue.ToString());
                }
                else
                {
                    propertyValue = PlayerPrefs.GetString(GetKey(callMessage, propertyInfo));
                }
            }
            else if (propertyInfo.PropertyType == typeof(int))
            {
                if (defaultValue != null)
                {
                    // The unbox requires the attribute's default to be a boxed int exactly, so a
                    // default given as a long or short throws InvalidCastException here.
                    propertyValue = PlayerPrefs.GetInt(GetKey(callMessage, propertyInfo), (int)defaultValue);
                }
                else
                {
                    propertyValue = PlayerPrefs.GetInt(GetKey(callMessage, propertyInfo));
                }
            }
            else if (propertyInfo.PropertyType == typeof(long))
            {
                if (defaultValue != null)
                {
                    // PlayerPrefs has no long type, so the number is read back from text. With no
                    // stored key and no default, the read yields an empty string and long.Parse
                    // throws; SyncPostprocess logs that and keeps the getter's own result.
                    propertyValue = long.Parse(PlayerPrefs.GetString(GetKey(callMessage, propertyInfo), defaultValue.ToString()));
                }
                else
                {
                    propertyValue = long.Parse(PlayerPrefs.GetString(GetKey(callMessage, propertyInfo)));
                }
            }
            else if (propertyInfo.PropertyType == typeof(float))
            {
                if (defaultValue != null)
                {
                    propertyValue = PlayerPrefs.GetFloat(GetKey(callMessage, propertyInfo), (float)defaultValue);
                }
                else
                {
                    propertyValue = PlayerPrefs.GetFloat(GetKey(callMessage, propertyInfo));
                }
            }
            else if (propertyInfo.PropertyType == typeof(bool))
            {
                if (defaultValue != null)
                {
                    // Bools are stored as 1 or 0, and any stored number other than 1 reads back as
                    // false.
                    propertyValue = (PlayerPrefs.GetInt(GetKey(callMessage, propertyInfo), (bool)defaultValue ? 1 : 0) == 1 ? true : false);
                }
                else
                {
                    propertyValue = (PlayerPrefs.GetInt(GetKey(callMessage, propertyInfo)) == 1 ? true : false);
                }
            }
            else if (propertyInfo.PropertyType == typeof(DateTime))
            {
                if (defaultValue != null)
                {
                    // The default is turned to text with ToString and parsed back, so both steps
                    // follow the current culture's date format.
                    propertyValue = DateTime.Parse(PlayerPrefs.GetString(GetKey(callMessage, propertyInfo), defaultValue.ToString()));
                }
                else
                {
                    propertyValue = DateTime.Parse(PlayerPrefs.GetString(GetKey(callMessage, propertyInfo)));
                }
            }
        }

        if (propertyValue != null)
        {
            // Reusing the call's arguments and logical call context makes this a normal return of
            // the same call, with propertyValue as its result.
            returnMessage = new ReturnMessage(propertyValue, callMessage.Args,
                                                                             callMessage.ArgCount,
                                                                             callMessage.LogicalCallContext,
                                                                             callMessage);
        }
    }

    public object GetDefaultValue(IMethodCallMessage message, PropertyInfo propertyInfo)
    {
        AopPrefAttribute attr = AopAttributeHelper.GetAttr<AopPrefAttribute>(message);
        if (attr != null)
            return attr.DefaultValue;

        return null;
    }

    /// <summary>
    /// Example: TypeName "Settings, Assembly-CSharp" with accessor get_Volume gives "Settings" +
    /// "_" + "_Volume", that is "Settings__Volume", and set_Volume yields the same key. Every "get"
    /// or "set" in the name is removed, so get_Target becomes "_Tar".
    /// </summary>
    public string GetKey(IMethodCallMessage message, PropertyInfo propertyInfo)
    {
        try
        {
            AopPrefAttribute attr = AopAttributeHelper.GetAttr<AopPrefAttribute>(message);
            if (attr != null && !string.IsNullOrEmpty(attr.Key))
            {
                return attr.Key;
            }
            else
            {
                return message.TypeName.Split(',')[0] + "_" + message.MethodName.Replace("get", string.Empty).Replace("set", string.Empty);
            }
        }
        catch (System.Exception e)
        {
            Log.E(e);
            // This fallback keeps the whole TypeName, assembly part included, so it produces a
            // different key from the normal path for the same property.
            return message.TypeName + "_" + message.MethodName.Replace("get", string.Empty).Replace("set", string.Empty);
        }
    }

    /// <summary>
    /// Args[0] is the setter's value, and the int, float and bool casts succeed because that
    /// argument already has the property's type.
    /// </summary>
    public void Set(IMessage message)
    {
        lock (lockObj)
        {
            IMethodCallMessage callMessage = message as IMethodCallMessage;

            // get value
            PropertyInfo propertyInfo = AopAttributeHelper.GetPropertyInfo(callMessage);

            if (propertyInfo != null)
            {
                // switch type
                if (propertyInfo.PropertyType == typeof(string))
                {
                    PlayerPrefs.SetString(GetKey(callMessage, propertyInfo), Convert.ToString(callMessage.Args[0]));
                }
                else if (propertyInfo.PropertyType == typeof(int))
                {
                    PlayerPrefs.SetInt(GetKey(callMessage, propertyInfo), (int)callMessage.Args[0]);
                }
                else if (propertyInfo.PropertyType == typeof(long))
                {
                    PlayerPrefs.SetString(GetKey(callMessage, propertyInfo), callMessage.Args[0].ToString());
                }
                else if (propertyInfo.PropertyType == typeof(float))
                {
                    PlayerPrefs.SetFloat(GetKey(callMessage, propertyInfo), (float)callMessage.Args[0]);
                }
                else if (propertyInfo.PropertyType == typeof(bool))
                {
                    PlayerPrefs.SetInt(GetKey(callMessage, propertyInfo), (bool)callMessage.Args[0] ? 1 : 0);
                }
                else if (propertyInfo.PropertyType == typeof(DateTime))
                {
                    PlayerPrefs.SetString(GetKey(callMessage, propertyInfo), callMessage.Args[0].ToString());
                }

            }
        }
    }

    /// <summary>
    /// A getter is recognised only when a return message exists. Exceptions from either branch are
    /// logged and swallowed, so storage errors never reach the caller.
    /// </summary>
    public void SyncPostprocess(System.Runtime.Remoting.Messaging.IMessage message, ref System.Runtime.Remoting.Messaging.IMessage returnMessage)
    {
        try
        {
            if ((returnMessage as IMethodReturnMessage) != null && AopAttributeHelper.IsGetMethod(message))
            {
                Get(message, ref returnMessage);
            }
            else if ((message as IMethodCallMessage) != null && AopAttributeHelper.IsSetMethod(message))
            {
                Set(message);
            }
        }
        catch (System.Exception e)
        {
            Log.E(e);
        }
    }

    public void SyncPreprocess(System.Runtime.Remoting.Messaging.IMessage message)
    {
    }

    #endregion
}
