/*
 * Bridges more-games calls to a Java manager class through Unity's Android interop, and tags each
 * call with the module identifier. Instances share one static class handle and a live-connector
 * count. Construction increments the count, and Dispose decrements it after asking Java to dispose
 * the module.
 */
using UnityEngine;

using miberen;
using galrerel;

namespace miberen
{
	internal class MoreGamesConnectorJava : MoreGamesConnector
	{
		private static int sConnectorCount     = 0;
		private static AndroidJavaClass sManagerClass = null;
		
		public MoreGamesConnectorJava(string moduleIdentifier, string moduleType, string moduleClass)
			: base(moduleIdentifier, moduleType, moduleClass)
		{
			ConfigureStaticData();
		}

		public static void ConfigureStaticData()
		{
			if (sManagerClass == null)
			{
				sManagerClass = new AndroidJavaClass("com.hg.framework.MoreGamesManager");
			}
			
			// Java gets the manager's receiver id for callbacks only when no connector is live.
			if (sConnectorCount == 0)
			{
				sManagerClass.CallStatic("configure", MoreGamesManager.Instance.GetReceiverId());
			}
			
			sConnectorCount += 1;
		}
		
		public static void DisposeStaticData()
		{
			sConnectorCount -= 1;
		}
		
		
		public override bool Create()
		{
			// Create's result comes from Java after this module's backend data is converted for
			// the call.
			return sManagerClass.CallStatic<bool>("create", ModuleIdentifier, ModuleClass, convertDictionary(MoreGamesManager.Instance.GetBackendData(ModuleIdentifier)));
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
		
		public override void DisplayMoreGames()
		{
			sManagerClass.CallStatic("displayMoreGames", ModuleIdentifier);
		}
	}
	

}
