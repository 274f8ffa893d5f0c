/*
 * More-games backend with no native side: lifecycle calls do nothing, and showing more games
 * reports a play-button click at once.
 */
using galrerel;


namespace miberen
{
	public class MoreGamesBackendDummy : MoreGamesConnector
	{
		public MoreGamesBackendDummy(string moduleIdentifier)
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
		
		public override void DisplayMoreGames()
		{
			// Loops back through the native message handler, so delegates get OnPlayButtonClicked
			// just as they would from a native backend.
			NativeMessageHandler.FireNativeCallback(MoreGamesManager.Instance.GetReceiverId(), (int) CallbackMethods.CALLBACK_ON_PLAY_BUTTON_CLICKED, ModuleIdentifier);
		}
	}
}
