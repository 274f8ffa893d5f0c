/*
 * Lazily created singleton that asks a Java helper to check for Google Play expansion files. It
 * hands the helper the current Unity activity and a proxy that turns Java callbacks into C#
 * actions. The Java helper object is created on the first check and reused afterwards. The proxy
 * implements the Java callback interface by method name, so its lowercase method names have to
 * match the Java side. A null action simply skips that callback.
 */
using UnityEngine;

using System;


public class GooglePlayExpansionFiles
{
	private static GooglePlayExpansionFiles sInstance = null;
	private AndroidJavaObject mExpansionFileObject = null;

	private GooglePlayExpansionFiles()
	{
	}

	public static GooglePlayExpansionFiles Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new GooglePlayExpansionFiles();
			}

			return sInstance;
		}
	}

	public void CheckForExpansionFiles(String developerKey, int fileSize, int buildVersion, Action callbackOnExpansionFileAvailable, Action callbackOnDownloadCanceled)
	{
		// Created once and then kept, so repeated checks share one Java object.
		if (mExpansionFileObject == null)
		{
			mExpansionFileObject = new AndroidJavaObject("com.hg.googleplayexpansionfiles.GooglePlayExpansionFiles");
		}

		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		// Java receives the activity, the callback proxy, the build version, the size and the key,
		// in that order. The two numbers go as decimal strings, so a buildVersion of 12 becomes 12
		// as text.
		object[] parameters = new object[] { currentActivity,
				new GooglePlayExpansionFilesCallback(callbackOnExpansionFileAvailable, callbackOnDownloadCanceled), 
				buildVersion.ToString(), fileSize.ToString(), developerKey };

		mExpansionFileObject.Call("checkForExpansionFiles", parameters);
	}
}

class GooglePlayExpansionFilesCallback : AndroidJavaProxy 
{
	private Action mCallbackOnExpansionFileAvailable;
	private Action mCallbackOnDownloadCanceled;

	public GooglePlayExpansionFilesCallback(Action callbackOnExpansionFileAvailable, Action callbackOnDownloadCanceled) : base("com.hg.googleplayexpansionfiles.GooglePlayExpansionFilesCallback")
	{
		mCallbackOnExpansionFileAvailable = callbackOnExpansionFileAvailable;
		mCallbackOnDownloadCanceled = callbackOnDownloadCanceled;
	}

	/// <summary>
	/// Called from Java through the proxy; the null check lets callers pass no action for this
	/// event.
	/// </summary>
	public void onExpansionFileAvailable()
	{
		if (mCallbackOnExpansionFileAvailable != null)
		{
			mCallbackOnExpansionFileAvailable();
		}
	}

	public void onExpansionFileDownloadCanceled() 
	{
		if (mCallbackOnDownloadCanceled != null)
		{
			mCallbackOnDownloadCanceled();
		}
	}
}
