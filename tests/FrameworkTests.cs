/*
 * Exercises the framework through the managers' shared singletons. The registry, the receivers and
 * the managers are static and live for the whole run, so parallel tests are turned off and each
 * test uses fresh Recorder delegates or its own module identifiers. CaptureLog swaps Console.Out
 * to read the lines that Java calls print, and it restores the console even if the action throws.
 * Recorder notes each callback as the method name plus the module identifier.
 */
using System;
using System.Collections.Generic;
using System.IO;

using galrerel;
using miberen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FrameworkTests
{
	class Recorder : LicenseVerificationManager.Delegate, MoreGamesManager.Delegate, ExpansionFileManager.Delegate
	{
		public List<string> Calls = new List<string>();

		public void OnLicenseVerified(string moduleIdentifier)
		{
			Calls.Add("OnLicenseVerified " + moduleIdentifier);
		}

		public void OnPlayButtonClicked(string moduleIdentifier)
		{
			Calls.Add("OnPlayButtonClicked " + moduleIdentifier);
		}

		public void OnExpansionFileAvailable(string moduleIdentifier)
		{
			Calls.Add("OnExpansionFileAvailable " + moduleIdentifier);
		}
	}

	/// <summary>
	/// Runs once before the first test. A second RegisterPlugins would append every plugin again
	/// and break the count of 8.
	/// </summary>
	static FrameworkTests()
	{
		PluginRegistry.RegisterPlugins();
	}

	static string CaptureLog(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);

		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}

		return log.ToString();
	}

	[Fact]
	public void RegisteringFindsEveryPluginAndModuleType()
	{
		Assert.Equal(8, PluginRegistry.Plugins.Count);
		Assert.Contains(PluginRegistry.Plugins, plugin => plugin.Name == "ExternalLibrary-GooglePlayLicensing");
		Assert.NotNull(PluginRegistry.GetModuleDescriptor(typeof(LicenseVerificationManager), "googleplay"));
		Assert.NotNull(PluginRegistry.GetModuleDescriptor(typeof(MoreGamesManager), "moregames"));
		Assert.NotNull(PluginRegistry.GetModuleDescriptor(typeof(ExpansionFileManager), "googleplay"));
		// Other managers have a googleplay module type but MoreGamesManager does not. This shows
		// that the manager type is part of the key.
		Assert.Null(PluginRegistry.GetModuleDescriptor(typeof(MoreGamesManager), "googleplay"));
	}

	[Fact]
	public void LicenseModuleGoesToJavaAndIsNeverReportedVerified()
	{
		Recorder game = new Recorder();
		LicenseVerificationManager.Instance.AddDelegate("license", game);

		// The expected dispose and the dummy module show that the connector's Create failed here.
		// AbstractManager.Init then disposes it and falls back to the dummy.
		string log = CaptureLog(() => LicenseVerificationManager.Instance.Init("license", "googleplay", new Dictionary<string, string> { { "name", "value" } }));

		Assert.Contains("com.hg.framework.LicenseVerificationManager.configure(" + LicenseVerificationManager.Instance.GetReceiverId() + ")", log);
		Assert.Contains("java.util.HashMap.put(name, value)", log);
		Assert.Contains("com.hg.framework.LicenseVerificationManager.create(license, com.hg.framework.GooglePlayLicenseVerification,", log);
		Assert.Contains("com.hg.framework.LicenseVerificationManager.dispose(license)", log);
		Assert.IsType<LicenseVerificationBackendDummy>(LicenseVerificationManager.Instance.GetModule("license"));
		Assert.Empty(game.Calls);
	}

	[Fact]
	public void PlayButtonClickReachesOnlyTheDisplayingModulesDelegates()
	{
		Recorder first = new Recorder();
		Recorder second = new Recorder();
		MoreGamesManager.Instance.AddDelegate("first", first);
		MoreGamesManager.Instance.AddDelegate("second", second);

		MoreGamesManager.Instance.DisplayMoreGames();
		Assert.Empty(first.Calls);

		// Both modules share a type but use different identifiers. Delegates are kept per
		// identifier, so displaying "second" must leave "first" silent.
		MoreGamesManager.Instance.Init("first", "moregames", new Dictionary<string, string>());
		MoreGamesManager.Instance.Init("second", "moregames", new Dictionary<string, string>());
		MoreGamesManager.Instance.DisplayMoreGames("second");

		Assert.Empty(first.Calls);
		Assert.Equal(new[] { "OnPlayButtonClicked second" }, second.Calls);
	}

	[Fact]
	public void ExpansionFileCheckEndsInExpansionFileAvailable()
	{
		Recorder game = new Recorder();
		ExpansionFileManager.Instance.AddDelegate("expansion", game);
		ExpansionFileManager.Instance.Init("expansion", "googleplay", new Dictionary<string, string>());

		ExpansionFileManager.Instance.CheckForExpansionFiles("expansion");

		Assert.Equal(new[] { "OnExpansionFileAvailable expansion" }, game.Calls);
	}

	[Fact]
	public void UnregisteredModuleTypeGetsTheDummyBackend()
	{
		// An unregistered module type finds no descriptor, so no connector runs. The empty log
		// shows the dummy's Create and Init print nothing.
		string log = CaptureLog(() => ExpansionFileManager.Instance.Init("unknown", "unknown", new Dictionary<string, string>()));

		Assert.Empty(log);
		Assert.IsType<ExpansionFileBackendDummy>(ExpansionFileManager.Instance.GetModule("unknown"));
	}

	[Fact]
	public void GooglePlayExpansionFilesReachesTheJavaHelper()
	{
		// The arguments "key", 1024 and 7 reach Java in reverse order after the callback object,
		// as the expected line shows.
		string log = CaptureLog(() => GooglePlayExpansionFiles.Instance.CheckForExpansionFiles("key", 1024, 7, null, null));

		Assert.Contains("com.hg.googleplayexpansionfiles.GooglePlayExpansionFiles.checkForExpansionFiles(, GooglePlayExpansionFilesCallback, 7, 1024, key)", log);
	}

	[Fact]
	public void ExpansionFilesCallbackRunsTheActionsHandedIn()
	{
		List<string> calls = new List<string>();
		GooglePlayExpansionFilesCallback callback = new GooglePlayExpansionFilesCallback(() => calls.Add("available"), () => calls.Add("canceled"));
		callback.onExpansionFileAvailable();
		callback.onExpansionFileDownloadCanceled();

		// A callback built with null actions must not throw when fired, and it adds nothing to
		// calls.
		GooglePlayExpansionFilesCallback withoutActions = new GooglePlayExpansionFilesCallback(null, null);
		withoutActions.onExpansionFileAvailable();
		withoutActions.onExpansionFileDownloadCanceled();

		Assert.Equal(new[] { "available", "canceled" }, calls);
	}
}
