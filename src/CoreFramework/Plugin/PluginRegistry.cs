/*
 * Collects plugin descriptors and the module types that managers can create. RegisterPlugins scans
 * this assembly for classes marked with PluginAttribute and invokes each one's static
 * RegisterPlugin. Module descriptors are keyed by the pair of manager type and module type, so one
 * module type name can map to different backends under different managers.
 */
using System;
using System.Collections.Generic;

using miberen;

namespace galrerel
{
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginAttribute : Attribute
	{
	}


	public class PluginDescriptor
	{
		public string Name { get; private set; }
		public string Version { get; private set; }

		public PluginDescriptor(string name, string version, string dependencies)
		{
			Name = name;
			Version = version;
		}
	}


	public class ModuleDescriptor
	{
		public string ModuleType { get; private set; }
		public Func<string, string, AbstractBackendConnector> CreateBackend { get; private set; }

		public ModuleDescriptor(string moduleType, Func<string, string, AbstractBackendConnector> createBackend)
		{
			ModuleType = moduleType;
			CreateBackend = createBackend;
		}
	}


	public static class PluginRegistry
	{
		private static List<PluginDescriptor> sPlugins = new List<PluginDescriptor>();
		private static Dictionary<Tuple<Type, string>, ModuleDescriptor> sModuleTypes = new Dictionary<Tuple<Type, string>, ModuleDescriptor>();

		public static List<PluginDescriptor> Plugins
		{
			get
			{
				return sPlugins;
			}
		}

		public static void RegisterPlugins()
		{
			// Calling this twice appends every plugin again, while module types are only
			// overwritten.
			foreach (Type type in typeof(PluginRegistry).Assembly.GetTypes())
			{
				if (type.IsDefined(typeof(PluginAttribute), false))
				{
					// GetMethod finds only public methods. A marked class without a public static
					// parameterless RegisterPlugin throws here.
					type.GetMethod("RegisterPlugin").Invoke(null, null);
				}
			}
		}

		public static void RegisterPlugin(PluginDescriptor pluginDescriptor)
		{
			sPlugins.Add(pluginDescriptor);
		}

		public static void RegisterModuleType(ModuleDescriptor moduleDescriptor, Type managerType)
		{
			// A later registration for the same manager and module type replaces the earlier one.
			sModuleTypes[Tuple.Create(managerType, moduleDescriptor.ModuleType)] = moduleDescriptor;
		}

		public static ModuleDescriptor GetModuleDescriptor(Type managerType, string moduleType)
		{
			ModuleDescriptor moduleDescriptor;
			// A miss leaves null, which makes AbstractManager.Init fall back to the dummy
			// connector.
			sModuleTypes.TryGetValue(Tuple.Create(managerType, moduleType), out moduleDescriptor);
			return moduleDescriptor;
		}
	}
}
