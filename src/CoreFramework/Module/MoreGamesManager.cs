/*
 * Declares the abstract more-games connector with its single callback id, and a plugin manager
 * that forwards display requests to a module's connector. Native play-button callbacks are passed
 * to that module's delegates. A backend reports callback 0 through the native message path. The
 * manager casts the integer back to the enum and calls OnPlayButtonClicked on each delegate
 * registered for the sending module. CreateDummyConnector gives the base manager the no-op
 * backend.
 */
using System;
using System.Collections.Generic;

using miberen;

namespace miberen
{
	public abstract class MoreGamesConnector : AbstractBackendConnector
	{
		public enum CallbackMethods 
		{
			CALLBACK_ON_PLAY_BUTTON_CLICKED = 0
		}
		
		public MoreGamesConnector(string moduleIdentifier, string moduleType, string moduleClass)
			: base(moduleIdentifier, moduleType, moduleClass)
		{
		}
		
		public abstract void DisplayMoreGames();
	}
}

namespace galrerel
{
	[Plugin]
	public class MoreGamesManager : AbstractManager<MoreGamesManager, miberen.MoreGamesConnector, MoreGamesManager.Delegate>, INativeMessageReceiver
	{
		public interface Delegate
		{
			void OnPlayButtonClicked(string moduleIdentifier);
		}

		public MoreGamesManager()
		{
		}

		/// <summary>
		/// Silently does nothing before initialization or when GetModule finds no connector; a null
		/// identifier is handed to GetModule as is.
		/// </summary>
		public void DisplayMoreGames(string moduleIdentifier = null)
		{
			if( IsInitialized )
			{
				MoreGamesConnector connector;
				if( (connector = GetModule(moduleIdentifier)) != null )
				{
					connector.DisplayMoreGames();
				}
			}
		}

		public static void RegisterPlugin()
		{
			PluginRegistry.RegisterPlugin(new PluginDescriptor("MoreGamesManager"
			                                                   , "2.0.0"
			                                                   , String.Empty));
		}

		public override void OnNativeMessageReceived(int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData)
		{
			// The integer id is cast without a range check, so ids other than 0 fall through and
			// are ignored.
			switch ((MoreGamesConnector.CallbackMethods) messageIdentifier)
			{
				case MoreGamesConnector.CallbackMethods.CALLBACK_ON_PLAY_BUTTON_CLICKED:
				{
					List<Delegate> delegates = GetDelegates(moduleIdentifier);
					
					for (int i = 0, count = delegates.Count; i < count; ++i)
					{
						delegates[i].OnPlayButtonClicked(moduleIdentifier);
					}
				}
				break;
			}
		}
		
		protected override MoreGamesConnector CreateDummyConnector(string moduleIdentifier)
		{
			return new MoreGamesBackendDummy(moduleIdentifier);
		}
	}
}
