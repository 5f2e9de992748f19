/*
 * Captures the screen into a texture whenever this object is enabled and shows it in a preview. A
 * coroutine waits for the frame to finish, reads the pixels and sizes the preview to the current
 * camera's aspect. It then opens the option menu and deactivates this object, so each later enable
 * takes a new shot.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text.RegularExpressions;

public class CreateScreenshot : MonoBehaviour
{
    [HideInInspector]
    public Texture2D screenshot;
    public static string ScreenshotName = "screenshot.png";
    public static CreateScreenshot obj;

    public UITexture textureForView;
    public GameObject pOptionMenuGO;
    [Header("Only for GameScene")]
    public GameObject backgroundGO;

    float ratio;
    void Awake()
    {
        obj = this;
    }
    public void OnEnable()
    {        
        ScreenshotName = "screenshot" + DateTime.Now + ".png";
        // Drops every character outside the class, such as spaces and colons from the time.
        Regex rgx = new Regex("[^a-zA-z0-9.-]");
        ScreenshotName = rgx.Replace(ScreenshotName, string.Empty);
        StartCoroutine(MakeScreenshotAndSaveGameData());
    }
    IEnumerator MakeScreenshotAndSaveGameData()
    {
        // Reading before the frame ends would copy an unfinished back buffer.
        yield return new WaitForEndOfFrame();
        
        int width = Screen.width;
        int height = Screen.height;
        // The previous shot is no longer shown or shared once replaced.
        if (screenshot != null)
        {
            Destroy(screenshot);
        }
        screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenshot.Apply();

        ratio = changeCamera.curCamera.aspect;
        
        // Height is fixed and width follows the aspect, e.g. height 540 at aspect 16/9 gives width
        // 960.
        textureForView.width = (int)(textureForView.height * ratio);
        textureForView.mainTexture = screenshot;
        pOptionMenuGO.SetActive(true);
        gameObject.SetActive(false);
        if (backgroundGO != null)
        {
            backgroundGO.SetActive(true);
        }
        // In the menu scene the camera is hidden after the capture.
        if (InfoScenes.obj.menuScene == UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
            changeCamera.curCamera.gameObject.SetActive(false);

        AnimationCameraPhotoMode.withAnimation = false;
    }
        
}
