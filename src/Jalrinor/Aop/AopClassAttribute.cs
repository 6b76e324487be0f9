/*
 * Context attribute for classes. Each new instance gets an AopProperty that carries one handler
 * for each type listed in MessageHandlerTypes. The handlers come from AopAttributeHelper, so all
 * instances share the same handler objects.
 */
using System;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AopClassAttribute : ContextAttribute
    {

        /// <summary>
        /// The string is the context property name handed to ContextAttribute.
        /// </summary>
        public AopClassAttribute() : base("AopMethodAttribute")
        {
        }

        #region Public Methods

        /// <summary>
        /// The remoting runtime calls this while building the new object's context.
        /// MessageHandlerTypes must be set, or reading its Length throws.
        /// </summary>
        public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
        {
            IMessageHandler[] array = new IMessageHandler[MessageHandlerTypes.Length];
            for (int i = 0; i < MessageHandlerTypes.Length; i++)
            {
                array[i] = AopAttributeHelper.GetMessageHandler(MessageHandlerTypes[i]);
            }

            ctorMsg.ContextProperties.Add(new AopProperty(array));
        }

        #endregion

        #region Properties

        public Type[] MessageHandlerTypes
        {
            get;
            set;
        }

        #endregion
    }
}
