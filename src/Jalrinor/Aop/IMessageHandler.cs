/*
 * Two unrelated interfaces share the name IMessageHandler in different namespaces. The Aop one
 * hooks before and after synchronous or asynchronous remoting messages, and the shooter one
 * returns a T for a MessageType.
 */
using Jalrinor.Shooter.Messages;
using System.Runtime.Remoting.Messaging;
using Jalrinor.Aop;

namespace Jalrinor.Aop
{
    public interface IMessageHandler
    {
        void AyncPostprocess(IMessage message, ref IMessageCtrl messageCtrl);

        void AyncPreprocess(IMessage message);

        void SyncPostprocess(IMessage message, ref IMessage returnMessage);

        void SyncPreprocess(IMessage message);
    }
}

namespace Jalrinor.Shooter.Messages
{
    public interface IMessageHandler
    {
        T Handle<T>(IMessageHandler source, MessageType messageType, params object[] messages);
    }
}
