/*
 * On click, copies the screenshot name from CreateScreenshot and deletes that file from
 * persistentDataPath if it exists, swallowing any exception from the check or the delete.
 */
using UnityEngine;

public class DeleteScreenshotOnClick : MonoBehaviour
{
	private void OnClick()
	{
		DeleteScreenshotOnClick.ScreenshotName = CreateScreenshot.ScreenshotName;
		this.DeleteScreenshot(Application.persistentDataPath + "/" + DeleteScreenshotOnClick.ScreenshotName);
	}

	public void DeleteScreenshot(string filepath)
	{
		try
		{
			if (System.IO.File.Exists(filepath))
			{
				System.IO.File.Delete(filepath);
			}
		}
		catch
		{
		}
	}

	public static string ScreenshotName = "screenshot.png";
}
