/*
 * Declares the abstract expansion-file connector with its single callback id, and a plugin manager
 * that passes check requests to a module's connector and spreads native callbacks to that module's
 * delegates. Backends fire callback 0 through the native message path. The manager casts the
 * integer back to the enum and calls OnExpansionFileAvailable on each delegate registered for the
 * sending module. CreateDummyConnector gives the base manager the no-op backend.
 */
using System;
using System.Collections.Generic;

using miberen;

namespace miberen
{
	public abstract class ExpansionFileConnector : AbstractBackendConnector
	{
		public enum CallbackMethods 
		{
			CALLBACK_ON_EXPANSION_FILE_AVAILABLE = 0
		}
		
		public ExpansionFileConnector(string moduleIdentifier, string moduleType, string moduleClass)
			: base(moduleIdentifier, moduleType, moduleClass)
		{
		}
		
		public abstract void CheckForExpansionFiles();
	}
}

namespace galrerel
{
	[Plugin]
	public class ExpansionFileManager : AbstractManager<ExpansionFileManager, miberen.ExpansionFileConnector, ExpansionFileManager.Delegate>, INativeMessageReceiver
	{
		public interface Delegate
		{
			void OnExpansionFileAvailable(string moduleIdentifier);
		}

		public ExpansionFileManager()
		{
		}

		/// <summary>
		/// Does nothing before the manager is initialized or when GetModule returns null; a null
		/// identifier is handed to GetModule unchanged.
		/// </summary>
		public void CheckForExpansionFiles(string moduleIdentifier = null)
		{
			if( IsInitialized )
			{
				ExpansionFileConnector connector;
				if( (connector = GetModule(moduleIdentifier)) != null )
				{
					connector.CheckForExpansionFiles();
				}
			}
		}

		public static void RegisterPlugin()
		{
			PluginRegistry.RegisterPlugin(new PluginDescriptor("ExpansionFileManager"
			                                                   , "2.0.0"
			                                                   , String.Empty));
		}

		public override void OnNativeMessageReceived(int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData)
		{
			// Ids other than 0 match no case and are dropped.
			switch ((ExpansionFileConnector.CallbackMethods) messageIdentifier)
			{
				case ExpansionFileConnector.CallbackMethods.CALLBACK_ON_EXPANSION_FILE_AVAILABLE:
				{
					List<Delegate> delegates = GetDelegates(moduleIdentifier);
					
					for (int i = 0, count = delegates.Count; i < count; ++i)
					{
						delegates[i].OnExpansionFileAvailable(moduleIdentifier);
					}
				}
				break;
			}
		}
		
		protected override ExpansionFileConnector CreateDummyConnector(string moduleIdentifier)
		{
			return new ExpansionFileBackendDummy(moduleIdentifier);
		}
	}
}
