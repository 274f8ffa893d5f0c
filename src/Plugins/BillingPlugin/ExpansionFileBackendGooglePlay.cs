/*
 * Registers a "googleplay" expansion-file backend with ExpansionFileManager, and creates its
 * connectors over a named Java class.
 */
using UnityEngine;
using galrerel;

namespace miberen
{
	[Plugin]
	public class ExpansionFileBackendGooglePlay {
		
		public static void RegisterPlugin() {
			// CreateBackend is passed in as the factory rather than called here, so no connector
			// exists yet.
			PluginRegistry.RegisterModuleType(new ModuleDescriptor("googleplay", CreateBackend), typeof(ExpansionFileManager));
			PluginRegistry.RegisterPlugin(new PluginDescriptor("ExpansionFileBackend-GooglePlay", "2.0.0", string.Empty));
		}
		
		public static ExpansionFileConnector CreateBackend(string moduleIdentifier, string moduleType)
		{
			return new ExpansionFileConnectorJava(moduleIdentifier, moduleType, "com.hg.framework.ExpansionFileBackendGooglePlay");
		}
	}}
