/*
 * Message sink that wraps the next sink in the chain. Each call runs every handler's pre step in
 * array order. It then passes the message on, and afterwards runs every post step in the same
 * order. Post steps take the result by ref, so each one may replace it, and later handlers see the
 * replacement.
 */
using System.Runtime.Remoting.Messaging;
using UnityEngine;

namespace Jalrinor.Aop
{
    public class AopMessageSink : IMessageSink
    {

        #region Fields

        protected IMessageHandler[] messageHandlers;

        protected IMessageSink nextSink;

        #endregion

        #region Constructor

        public AopMessageSink(IMessageSink nextSink, IMessageHandler[] messageHandlers)
        {
            this.nextSink = nextSink;
            this.messageHandlers = messageHandlers;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// In the async path, post steps run as soon as nextSink hands back the control object.
        /// They receive that object, not the reply.
        /// </summary>
        public IMessageCtrl AsyncProcessMessage(IMessage message, IMessageSink replySink)
        {
             
            foreach (IMessageHandler messageHandler in messageHandlers)
            {
                messageHandler.AyncPreprocess(message);
            }

            IMessageCtrl messageCtrl = nextSink.AsyncProcessMessage(message, replySink);

            foreach (IMessageHandler messageHandler in messageHandlers)
            {
                messageHandler.AyncPostprocess(message, ref messageCtrl);
            }

            return messageCtrl;
        }

        public IMessage SyncProcessMessage(IMessage message)
        {
           
            foreach (IMessageHandler messageHandler in messageHandlers)
            {
                messageHandler.SyncPreprocess(message);
            }

            // An exception from the next sink propagates out, and no post step runs.
            IMessage returnMessage = nextSink.SyncProcessMessage(message);

            foreach (IMessageHandler messageHandler in messageHandlers)
            {
                messageHandler.SyncPostprocess(message, ref returnMessage);
            }

            return returnMessage;
        }

        #endregion

        #region Properties

        public IMessageSink NextSink
        {
            get { return nextSink; }
        }

        #endregion
    }
}
