// Plays the game's part: registers the plugins, hands in its delegates, inits one module of each manager
// and prints each callback that comes back.
using System;
using System.Collections.Generic;

using galrerel;

class Game : LicenseVerificationManager.Delegate, MoreGamesManager.Delegate, ExpansionFileManager.Delegate
{
	static void Main()
	{
		// This must run before any Init, because Init looks module types up in PluginRegistry and
		// a miss gives the manager's dummy connector.
		PluginRegistry.RegisterPlugins();

		foreach (PluginDescriptor plugin in PluginRegistry.Plugins)
		{
			Console.WriteLine("Plugin " + plugin.Name + " " + plugin.Version);
		}

		Game game = new Game();
		// One Game serves all three managers. Each delegate list is keyed by the identifier later
		// given to Init, so the two strings must match for callbacks to reach the game.
		LicenseVerificationManager.Instance.AddDelegate("license", game);
		MoreGamesManager.Instance.AddDelegate("moregames", game);
		ExpansionFileManager.Instance.AddDelegate("expansion", game);

		// The second argument picks the module type. Each manager looks it up under its own type,
		// so "googleplay" names a different backend for licensing and for expansion files.
		LicenseVerificationManager.Instance.Init("license", "googleplay", new Dictionary<string, string>());
		MoreGamesManager.Instance.Init("moregames", "moregames", new Dictionary<string, string>());
		ExpansionFileManager.Instance.Init("expansion", "googleplay", new Dictionary<string, string>());

		MoreGamesManager.Instance.DisplayMoreGames();
		ExpansionFileManager.Instance.CheckForExpansionFiles();
		GooglePlayExpansionFiles.Instance.CheckForExpansionFiles("developer-key", 1024, 1
			, () => Console.WriteLine("Expansion file available")
			, () => Console.WriteLine("Expansion file download canceled"));
	}

	public void OnLicenseVerified(string moduleIdentifier)
	{
		Console.WriteLine("OnLicenseVerified " + moduleIdentifier);
	}

	public void OnPlayButtonClicked(string moduleIdentifier)
	{
		Console.WriteLine("OnPlayButtonClicked " + moduleIdentifier);
	}

	public void OnExpansionFileAvailable(string moduleIdentifier)
	{
		Console.WriteLine("OnExpansionFileAvailable " + moduleIdentifier);
	}
}
