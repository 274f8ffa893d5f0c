/*
 * Declares the abstract license-verification connector with its single callback id, and the plugin
 * manager that receives native messages for it. This manager has no request method of its own.
 * Results arrive as callback 0, which it relays as OnLicenseVerified to each delegate registered
 * for the sending module.
 */
using System;
using System.Collections.Generic;

using miberen;

namespace miberen
{
	public abstract class LicenseVerificationConnector : AbstractBackendConnector
	{
		public enum CallbackMethods 
		{
			CALLBACK_ON_LICENSE_VERIFIED = 0
		}

		public LicenseVerificationConnector(string moduleIdentifier, string moduleType, string moduleClass)
			: base(moduleIdentifier, moduleType, moduleClass)
		{
		}
	}
}


namespace galrerel
{
	[Plugin]
	public class LicenseVerificationManager : AbstractManager<LicenseVerificationManager, miberen.LicenseVerificationConnector, LicenseVerificationManager.Delegate>, INativeMessageReceiver
	{
		public interface Delegate
		{
			void OnLicenseVerified(string moduleIdentifier);
		}

		public LicenseVerificationManager()
		{
		}

		public static void RegisterPlugin()
		{
			PluginRegistry.RegisterPlugin(new PluginDescriptor("LicenseVerificationManager"
			                                                   , "2.0.0"
			                                                   , String.Empty));
		}

		public override void OnNativeMessageReceived(int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData)
		{
			// The raw integer is cast to the enum without a range check, so any id other than 0
			// matches no case and is dropped.
			switch ( (LicenseVerificationConnector.CallbackMethods) messageIdentifier)
			{
				case LicenseVerificationConnector.CallbackMethods.CALLBACK_ON_LICENSE_VERIFIED:
				{
					List<Delegate> delegates = GetDelegates(moduleIdentifier);
					
					for (int i = 0, count = delegates.Count; i < count; ++i)
					{
						delegates[i].OnLicenseVerified(moduleIdentifier);
					}
				}
				break;
			}
		}
		
		/// <summary>
		/// Gives the base manager the no-op LicenseVerificationBackendDummy.
		/// </summary>
		protected override LicenseVerificationConnector CreateDummyConnector(string moduleIdentifier)
		{
			return new LicenseVerificationBackendDummy(moduleIdentifier);
		}
	}
}
