/*
 * Base for a singleton manager per TManager type that keeps connectors, delegate lists and backend
 * data keyed by module identifier. Building the singleton registers it with NativeMessageHandler,
 * and the returned receiver id routes native messages back to OnNativeMessageReceived. Init looks
 * the module type up under this manager's type in PluginRegistry and falls back to the subclass's
 * dummy connector. Delegates may be added before or after Init.
 */
using System.Collections.Generic;

using miberen;

namespace galrerel
{
	public abstract class AbstractManager<TManager, TConnector, TDelegate> : INativeMessageReceiver
		where TManager : AbstractManager<TManager, TConnector, TDelegate>, new()
		where TConnector : AbstractBackendConnector
	{
		private static TManager sInstance = null;

		private int mReceiverId;
		private List<TConnector> mModules = new List<TConnector>();
		private Dictionary<string, List<TDelegate>> mDelegates = new Dictionary<string, List<TDelegate>>();
		private Dictionary<string, Dictionary<string, string>> mBackendData = new Dictionary<string, Dictionary<string, string>>();

		protected AbstractManager()
		{
			mReceiverId = NativeMessageHandler.RegisterReceiver(this);
		}

		public static TManager Instance
		{
			get
			{
				if (sInstance == null)
				{
					sInstance = new TManager();
				}

				return sInstance;
			}
		}

		public bool IsInitialized
		{
			get
			{
				return mModules.Count > 0;
			}
		}

		public int GetReceiverId()
		{
			return mReceiverId;
		}

		public void Init(string moduleIdentifier, string moduleType, Dictionary<string, string> backendData)
		{
			mBackendData[moduleIdentifier] = backendData;

			ModuleDescriptor moduleDescriptor = PluginRegistry.GetModuleDescriptor(typeof(TManager), moduleType);
			TConnector connector = moduleDescriptor == null ? null : (TConnector) moduleDescriptor.CreateBackend(moduleIdentifier, moduleType);

			// The dummy replaces the connector both when no descriptor is registered and when
			// Create returns false. A real connector that failed is disposed first.
			if (connector == null || !connector.Create())
			{
				if (connector != null)
				{
					connector.Dispose();
				}

				connector = CreateDummyConnector(moduleIdentifier);
				connector.Create();
			}

			connector.Init();
			mModules.Add(connector);
		}

		public void AddDelegate(string moduleIdentifier, TDelegate moduleDelegate)
		{
			GetDelegates(moduleIdentifier).Add(moduleDelegate);
		}

		public TConnector GetModule(string moduleIdentifier)
		{
			// A null identifier matches the first module, and an unknown one gives null. Init
			// accepts a repeated identifier, so the earliest connector wins.
			return mModules.Find(module => moduleIdentifier == null || module.ModuleIdentifier == moduleIdentifier);
		}

		public Dictionary<string, string> GetBackendData(string moduleIdentifier)
		{
			// An identifier never passed to Init throws KeyNotFoundException.
			return mBackendData[moduleIdentifier];
		}

		protected List<TDelegate> GetDelegates(string moduleIdentifier)
		{
			List<TDelegate> delegates;

			if (!mDelegates.TryGetValue(moduleIdentifier, out delegates))
			{
				delegates = new List<TDelegate>();
				mDelegates[moduleIdentifier] = delegates;
			}

			return delegates;
		}

		public abstract void OnNativeMessageReceived(int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData);

		protected abstract TConnector CreateDummyConnector(string moduleIdentifier);
	}
}
