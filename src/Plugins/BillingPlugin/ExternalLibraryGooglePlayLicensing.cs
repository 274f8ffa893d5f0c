/*
 * Registers only a descriptor for the Google Play licensing library, with no module type or
 * factory.
 */
using UnityEngine;
using galrerel;

namespace miberen
{
	[Plugin]
	public class ExternalLibraryGooglePlayLicensing {
		
		public static void RegisterPlugin() {
			PluginRegistry.RegisterPlugin(new PluginDescriptor("ExternalLibrary-GooglePlayLicensing", "2.0.0", string.Empty));
		}
		
	}
}
