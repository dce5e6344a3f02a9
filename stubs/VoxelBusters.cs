// Stand-in for the VoxelBusters plugins: an in-memory gallery; a capture is blank (no renderer).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.ThirdParty { }

namespace VoxelBusters.NativePlugins.MediaLibrary
{
	public class Gallery
	{
		public readonly List<Texture2D> images = new();

		public void SaveImageToGallery(Texture2D image, Action<bool> onCompletion)
		{
			images.Add(image);
			// Always reports success and never calls back with false, as the plugin can on
			// failure.
			onCompletion(true);
		}
	}
}

namespace VoxelBusters.NativePlugins
{
	public static class NPBinding
	{
		public static MediaLibrary.Gallery MediaLibrary { get; } = new();
	}
}

namespace VoxelBusters.Utility
{
	public static class TextureExtensions
	{
		public static IEnumerator TakeScreenshot(Action<Texture2D> onCompletion)
		{
			yield return null;
			onCompletion(new Texture2D());
		}
	}

	public static class ActionExtensions
	{
		public static void CallCallback<T>(this Action<T> callback, T value) => callback?.Invoke(value);
	}
}
