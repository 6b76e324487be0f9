/*
 * Data-less marker attribute that may be placed only on properties.
 */
using System;

[AttributeUsage(AttributeTargets.Property)]
public class ExposePropertyAttribute : Attribute
{
}
