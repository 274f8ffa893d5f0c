/*
 * Bridges expansion-file calls to a Java manager class through Unity's Android interop, and passes
 * the module identifier on every call so Java can tell connectors apart. All instances share one
 * static class handle and a live-connector count. Construction increments the count, and Dispose
 * asks Java to dispose the module before decrementing it.
 */
using UnityEngine;

using galrerel;

namespace miberen
{
	internal class ExpansionFileConnectorJava : ExpansionFileConnector
	{
		private static int sConnectorCount     = 0;
		private static AndroidJavaClass sManagerClass = null;
		
		public ExpansionFileConnectorJava(string moduleIdentifier, string moduleType, string moduleClass)
			: base(moduleIdentifier, moduleType, moduleClass)
		{
			ConfigureStaticData();
		}

		public static void ConfigureStaticData()
		{
			if (sManagerClass == null)
			{
				sManagerClass = new AndroidJavaClass("com.hg.framework.ExpansionFileManager");
			}
			
			// Configure runs only while the count is zero, so it runs for the first connector and
			// again for one created after all others were disposed.
			if (sConnectorCount == 0)
			{
				sManagerClass.CallStatic("configure", ExpansionFileManager.Instance.GetReceiverId());
			}
			
			sConnectorCount += 1;
		}
		
		public static void DisposeStaticData()
		{
			sConnectorCount -= 1;
		}
		
		
		public override bool Create()
		{
			return sManagerClass.CallStatic<bool>("create", ModuleIdentifier, ModuleClass, convertDictionary(ExpansionFileManager.Instance.GetBackendData(ModuleIdentifier)));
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
		
		public override void CheckForExpansionFiles()
		{
			sManagerClass.CallStatic("checkForExpansionFiles", ModuleIdentifier);
		}
	}
}
