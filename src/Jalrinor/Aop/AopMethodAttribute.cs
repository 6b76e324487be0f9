/*
 * Method-level attribute, read through AopAttributeHelper.GetMethodAttr, that carries a single
 * string property, Test.
 */
using System;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AopMethodAttribute : Attribute
    {
       
        #region Properties

        public string Test
        {
            get;
            set;
        }

        #endregion
    }
}
