/*
 * Registers a "moregames" backend with MoreGamesManager, and creates its connectors over a named
 * Java class.
 */
using UnityEngine;
using galrerel;

namespace miberen
{
	[Plugin]
	public class MoreGamesBackendRichMoreGames {
		
		public static void RegisterPlugin() {
			PluginRegistry.RegisterModuleType(new ModuleDescriptor("moregames", CreateBackend), typeof(MoreGamesManager));
			PluginRegistry.RegisterPlugin(new PluginDescriptor("MoreGamesBackend-RichMoreGames", "2.0.0", string.Empty));
		}
		
		public static MoreGamesConnector CreateBackend(string moduleIdentifier, string moduleType)
		{
			// The connector gets the identifier and type passed in, plus the fully qualified name
			// of the Java class it wraps.
			return new MoreGamesConnectorJava(moduleIdentifier, moduleType, "com.hg.framework.MoreGamesBackendRichMoreGames");
		}
	}}
