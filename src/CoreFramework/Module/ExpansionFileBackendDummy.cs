/*
 * Expansion-file backend with no native side: its lifecycle calls do nothing and every check
 * reports a file as available at once.
 */
using galrerel;


namespace miberen
{
	public class ExpansionFileBackendDummy : ExpansionFileConnector
	{
		public ExpansionFileBackendDummy(string moduleIdentifier)
			: base(moduleIdentifier, "dummy", string.Empty)
		{
		}


		public override bool Create()
		{
			return true;
		}
		
		
		public override void Init()
		{
		}
		
		
		public override void Dispose()
		{
		}


		public override void CheckForExpansionFiles()
		{
			// Goes through the manager's receiver id, so delegates get the same callback a native
			// backend would send.
			NativeMessageHandler.FireNativeCallback(ExpansionFileManager.Instance.GetReceiverId(), (int) CallbackMethods.CALLBACK_ON_EXPANSION_FILE_AVAILABLE, ModuleIdentifier);
		}
	}
}
