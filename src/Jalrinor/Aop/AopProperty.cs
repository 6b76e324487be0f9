/*
 * Remoting context property that puts an AopMessageSink, holding the given message handlers, in
 * front of the next sink for objects in its context. It accepts every new context, and freezing
 * does nothing.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace Jalrinor.Aop {
	public class AopProperty : IContextProperty, IContributeObjectSink
	{
		protected IMessageHandler[] messageHandlers;
		public AopProperty(IMessageHandler[] messageHandlers)
		{
			this.messageHandlers = messageHandlers;
		}

		public void Freeze(Context newCtx) {}

		/// <summary>
		/// Creates the message sink
		/// </summary>
		public IMessageSink GetObjectSink(MarshalByRefObject obj, IMessageSink next)
		{
			return new AopMessageSink(next, messageHandlers);
		}

		public bool IsNewContextOK(Context newCtx) { return true; }

		public string Name {
			get {
				return this.GetType().Name;
			}
		}
	}
}
