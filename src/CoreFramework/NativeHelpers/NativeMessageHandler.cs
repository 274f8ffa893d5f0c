/*
 * Routes native callbacks by index. RegisterReceiver appends a receiver and returns its position.
 * FireNativeCallback dispatches to that position with null binary data. Nothing removes receivers,
 * so ids stay valid.
 */
using System.Collections.Generic;

namespace galrerel
{
	public interface INativeMessageReceiver
	{
		void OnNativeMessageReceived(int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData);
	}


	public static class NativeMessageHandler
	{
		private static List<INativeMessageReceiver> sReceivers = new List<INativeMessageReceiver>();

		public static int RegisterReceiver(INativeMessageReceiver receiver)
		{
			sReceivers.Add(receiver);
			return sReceivers.Count - 1;
		}

		public static void FireNativeCallback(int receiverId, int messageIdentifier, string moduleIdentifier, params string[] messageArguments)
		{
			sReceivers[receiverId].OnNativeMessageReceived(messageIdentifier, moduleIdentifier, messageArguments, null);
		}
	}
}
