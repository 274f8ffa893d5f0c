/*
 * Bridges license-verification calls to a Java manager class through Unity's Android interop, and
 * registers a Google Play backend type that builds such connectors. Instances share one static
 * class handle and a live-connector count. The first instance configures Java with the C#
 * manager's receiver id. Each Dispose asks Java to dispose its module and then decrements the
 * count. The plugin class registers its module type with the license-verification manager before
 * its own plugin descriptor.
 */
using System;

using UnityEngine;

using miberen;
using galrerel;

namespace miberen
{
	internal class LicenseVerificationConnectorJava : LicenseVerificationConnector
	{
		private static int sConnectorCount     = 0;
		private static AndroidJavaClass sManagerClass = null;
		
		public LicenseVerificationConnectorJava(string moduleIdentifier, string moduleType, string moduleClass)
			: base(moduleIdentifier, moduleType, moduleClass)
		{
			ConfigureStaticData();
		}

		public static void ConfigureStaticData()
		{
			if (sManagerClass == null)
			{
				sManagerClass = new AndroidJavaClass("com.hg.framework.LicenseVerificationManager");
			}
			
			// Runs only while no connector is live, so a connector created after all were disposed
			// configures Java again.
			if (sConnectorCount == 0)
			{
				sManagerClass.CallStatic("configure", LicenseVerificationManager.Instance.GetReceiverId());
			}
			
			sConnectorCount += 1;
		}
		
		public static void DisposeStaticData()
		{
			sConnectorCount -= 1;
		}
		
		
		public override bool Create()
		{
			// The result comes from Java, and this module's backend data is converted before it
			// crosses over.
			return sManagerClass.CallStatic<bool>("create", ModuleIdentifier, ModuleClass, convertDictionary(LicenseVerificationManager.Instance.GetBackendData(ModuleIdentifier)));
		}
		
		
		public override void Init()
		{
			sManagerClass.CallStatic("init", ModuleIdentifier);
		}
		
		
		public override void Dispose()
		{
			sManagerClass.CallStatic("dispose", ModuleIdentifier);
			
			DisposeStaticData();
		}
	}
	
	
	[PluginAttribute]
	public class LicenseVerificationBackendGooglePlay
	{
		public LicenseVerificationBackendGooglePlay()
		{
		}

		public static void RegisterPlugin()
		{
			Debug.Log("###### LicenseVerificationBackendGooglePlay.RegisterPlugin()");

			PluginRegistry.RegisterModuleType(new ModuleDescriptor("googleplay"
				, CreateBackend)
				, typeof(LicenseVerificationManager));
			
			PluginRegistry.RegisterPlugin(new PluginDescriptor("LicenseVerificationBackend-GooglePlay"
			                                                   , "2.0.0",
			                                                   String.Empty));
		}
		
		/// <summary>
		/// Factory given to the module registry: moduleType is kept as passed, while the Java class
		/// name is fixed.
		/// </summary>
		public static LicenseVerificationConnector CreateBackend(string moduleIdentifier, string moduleType)
		{
			return new LicenseVerificationConnectorJava(moduleIdentifier, moduleType, "com.hg.framework.GooglePlayLicenseVerification");
		}
	}
}
