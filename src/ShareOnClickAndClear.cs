/*
 * On click, writes CreateScreenshot's texture as a PNG under persistentDataPath and opens
 * NativeShare with empty text. Whenever the app regains focus, that file is deleted if it exists.
 */
using System;
using UnityEngine;

public class ShareOnClickAndClear : MonoBehaviour
{
	public void OnApplicationFocus(bool isFocused)
	{
		if (isFocused)
		{
			string screenshotName = CreateScreenshot.ScreenshotName;
			this.DeleteScreenshot(Application.persistentDataPath + "/" + screenshotName);
		}
	}

	public void DeleteScreenshot(string filepath)
	{
		Debug.Log("Delete");
		if (System.IO.File.Exists(filepath))
		{
			Debug.Log("Exist");
			System.IO.File.Delete(filepath);
		}
	}

	public void SaveScreenShot()
	{
		try
		{
			// Any encode or write error is only logged, and OnClick calls the share afterwards
			// either way.
			byte[] bytes = CreateScreenshot.obj.screenshot.EncodeToPNG();
			string screenshotName = CreateScreenshot.ScreenshotName;
			string path = Application.persistentDataPath + "/" + screenshotName;
			System.IO.File.WriteAllBytes(path, bytes);
		}
		catch (Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	private void OnClick()
	{
		this.SaveScreenShot();
		NativeShare.ShareScreenshotWithText(string.Empty);
	}
}
