/*
 * Captures the screen in a coroutine, asks the native media library to save it to the gallery, and
 * reports the save result as an analytics event.
 */
using System.Collections;
using VoxelBusters.ThirdParty;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.MediaLibrary;
using VoxelBusters.Utility;
using UnityEngine;

public class SaveScreenshot : InstanceBehaviour
{
	public void TakeScreenshot(System.Action<Texture> callback)
	{
		StartCoroutine(TextureExtensions.TakeScreenshot(delegate (Texture2D texture)
		{
			NPBinding.MediaLibrary.SaveImageToGallery(texture, SaveImageToGalleryFinished);
			// Runs right after the save is requested, so the callback may come before
			// SaveImageToGalleryFinished.
			callback.CallCallback(texture);
		}));
	}

	private void SaveImageToGalleryFinished(bool saved)
	{
		if (saved == true)
		{
			string eventName = "Socialization";
			var eventTable = new Hashtable {
				{ "Screenshot", "success: save screenshot" },
			};
			WellalorAnalytics.Report(eventName, eventTable);
		}
		else
		{
			string eventName = "Socialization";
			var eventTable = new Hashtable {
				{ "Screenshot", "fail: save screenshot" },
			};
			WellalorAnalytics.Report(eventName, eventTable);
		}
	}
}
