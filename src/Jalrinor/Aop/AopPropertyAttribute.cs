/*
 * Property-only attribute holding a single Test string, with no behavior.
 */
using System;

namespace Jalrinor.Aop 
{
	[AttributeUsage(AttributeTargets.Property)]
	public class AopPropertyAttribute : Attribute 
	{
		public string Test{ get; set; }
	}
}
