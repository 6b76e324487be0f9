using System;
using System.ComponentModel;
using System.Reflection;

namespace Jalrinor.Cs.Delegates
{
	/// <summary>
	/// Delegate helper.
	/// </summary>
	public class DelegateHelper
	{
		/// <summary>
		/// Gets the event list.
		/// 在3.5及之前,没有什么方式可以枚举一个指定对象关联的. 事件委托列表的内容,在3.5后就不同了,没有什么方式可以枚举指定事件的事件处理方法
		/// </summary>
		/// <returns>
		/// The event list.
		/// </returns>
		/// <param name='t'>
		/// Object.
		/// </param>
		/// <param name='eventName'>
		/// Event name.
		/// </param>
		/// <typeparam name='T'>
		/// The 1st type parameter.
		/// </typeparam>
		public static Delegate[] GetObjectEventList<T>(T t, string eventName) 
		{
			// Get Component Events
			PropertyInfo propertyInfo = t.GetType().GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
			if (propertyInfo != null) 
			{
				object val = propertyInfo.GetValue(t, null);
				if (val != null) 
				{
					if (val is EventHandlerList) 
					{
						EventHandlerList eventList = (EventHandlerList)val;

						// The key is a static non-public field named eventName, which is read from
						// T's declared type.
						FieldInfo eventFieldInfo = typeof(T).GetField(eventName, BindingFlags.Static | BindingFlags.NonPublic);
						if (eventFieldInfo == null) 
						{
							return null;
						}	

						// The field's value is used as the list key; no handlers gives null.
						Delegate eventHandler = eventList[eventFieldInfo.GetValue(t)];
						if (eventHandler == null) 
						{
							return null;
						}
						return eventHandler.GetInvocationList();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Removes the event.
		/// </summary>
		/// <param name="t">T.</param>
		/// <param name="eventName">Event name.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public static void RemoveEvent<T>(T t, string eventName) 
		{
			if (t != null) 
			{
				Delegate[] eventHandlers = GetObjectEventList(t, eventName);
				if (eventHandlers != null) 
				{
					EventHandlerList eventList = (EventHandlerList)t.GetType().GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(t, null);
					object eventKey = typeof(T).GetField(eventName, BindingFlags.Static | BindingFlags.NonPublic).GetValue(t);
					foreach (Delegate handler in eventHandlers) 
					{
						// The event list removes each handler under the field's key, one at a time.
						eventList.RemoveHandler(eventKey, handler);
					}
				}
			}	
		}
	}
}
