/*
 * Property attribute that carries a Key string and a DefaultValue object.
 */
using System;

namespace Jalrinor.Aop 
{
	[AttributeUsage(AttributeTargets.Property)]
	public class AopPrefAttribute : Attribute 
	{
		public string Key{ get; set; }
		public object DefaultValue { get; set; }
	}
}
