/*
 * Registers only a descriptor for the Google Play APK expansion library, with no module type or
 * factory.
 */
using UnityEngine;
using galrerel;

namespace miberen
{
	[Plugin]
	public class ExternalLibraryGooglePlayApkExpansion {
		
		public static void RegisterPlugin() {
			PluginRegistry.RegisterPlugin(new PluginDescriptor("ExternalLibrary-GooglePlayApkExpansion", "2.0.0", string.Empty));
		}
		
	}
}
