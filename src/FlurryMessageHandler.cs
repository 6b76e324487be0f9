/*
 * In AyncPostprocess, when AopAttributeHelper.IsSetMethod accepts the message and the called
 * method has an AopFlurryAttribute, the call's first input argument is handed to that attribute's
 * LogEvent. SyncPostprocess does the same; the other two hooks do nothing.
 */
using System.Runtime.Remoting.Messaging;
using UnityEngine;

using Jalrinor.Aop;
using Jalrinor.Cs;

public class FlurryMessageHandler : IMessageHandler
{
	public void AyncPostprocess (IMessage message, ref IMessageCtrl messageCtrl)
	{
		if(AopAttributeHelper.IsSetMethod(message)) {
			var methodCallMessage = message as IMethodCallMessage;
			var attr = methodCallMessage.GetAttr<AopFlurryAttribute>();
			if(attr != null) {
				var value = methodCallMessage.InArgs [0];
				attr.LogEvent(value);
			}
		}
	}

	public void AyncPreprocess (IMessage message)
	{
	}

	public void SyncPostprocess (IMessage message, ref IMessage returnMessage)
	{
		IMessageCtrl messageCtrl = null;
		AyncPostprocess(message, ref messageCtrl);
	}

	public void SyncPreprocess (IMessage message)
	{
	}
}
