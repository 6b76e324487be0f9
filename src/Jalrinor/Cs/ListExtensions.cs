/*
 * Returns the first list element that matches the predicate, or default(T) when none matches, so a
 * miss looks the same as a matched default value.
 */
using System;
using System.Collections.Generic;

namespace Jalrinor.Cs
{
	/// <summary>
	///	List的扩展
	/// </summary>
	public static class ListExtensions
	{
		/// <see cref="FindOne&lt;T&gt;(List&lt;T&gt;,Predicate&lt;T&gt;)"/>
		public static T FindOne<T>(this List<T> list, Predicate<T> predicate)
		{
			for(int i = 0; i < list.Count; ++i)
			{
				T t = list[i];
				if(predicate(t))
				{
					return t;
				}
			}

			return default(T);
		}
	}
}
