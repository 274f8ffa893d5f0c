/*
 * Base for the connectors a manager creates per module. It keeps the module's identifier, type and
 * class, and leaves Create, Init and Dispose to subclasses.
 */
using System.Collections.Generic;

using UnityEngine;

namespace miberen
{
	public abstract class AbstractBackendConnector
	{
		public string ModuleIdentifier { get; private set; }
		public string ModuleType { get; private set; }
		public string ModuleClass { get; private set; }

		public AbstractBackendConnector(string moduleIdentifier, string moduleType, string moduleClass)
		{
			ModuleIdentifier = moduleIdentifier;
			ModuleType = moduleType;
			ModuleClass = moduleClass;
		}

		public abstract bool Create();

		public abstract void Init();

		public abstract void Dispose();

		/// <summary>
		/// Copies every entry into a new Java HashMap with put. An empty dictionary yields an empty
		/// map, and a null one throws before any Java call.
		/// </summary>
		protected static AndroidJavaObject convertDictionary(Dictionary<string, string> dictionary)
		{
			AndroidJavaObject hashMap = new AndroidJavaObject("java.util.HashMap");

			foreach (KeyValuePair<string, string> entry in dictionary)
			{
				hashMap.Call("put", entry.Key, entry.Value);
			}

			return hashMap;
		}
	}
}
