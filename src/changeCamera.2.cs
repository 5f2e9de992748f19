/*
 * Switches among the cameras in the array and publishes the chosen one as the static curCamera,
 * which the screenshot code reads for its aspect. Start restores the camera saved for the selected
 * car outside the menu scene, or camera 0 in it. It hands that index to ChangeCamera, which
 * notifies subscribers and swaps the active camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class changeCamera : MonoBehaviour
{
    public delegate void changeCameraCar(int idCamera);
    public event changeCameraCar onChangeCamera;
    public Camera[] cameras;
    public static Camera curCamera;
    public int idCamera;
    [HideInInspector]
    public int idCameraPhotoMode;
    public static int currentCamera;
    int cameraOld = 0;
    int idCar;
    public static changeCamera obj;

    void Awake()
    {
        obj = this;
    }

    void Start()
    {
        if (SceneManager.GetActiveScene().buildIndex != InfoScenes.obj.menuScene)
        {
            idCar = ObscuredPrefs.GetInt("IdCar");
            // The key is per car, e.g. car 3 reads IdCamera3, and the stored index must lie within
            // cameras.
            currentCamera = ObscuredPrefs.GetInt("IdCamera" + idCar);
            curCamera = cameras[currentCamera];
            ChangeCamera(currentCamera);
        }
        else
        {
            currentCamera = 0;
            curCamera = cameras[currentCamera];
            ChangeCamera(currentCamera);
        }
    }
    //смена камеры
    public void ChangeCamera(int newIdCamera)
    {
        //если ставим на паузу и выбираем фотомод, то используем отдельную переменную, чтобы меню выхода не смещало анимацию камер

        if (changeCameraWithButton.photoModePause)
        {
            // Subscribers hear of the new index before any camera is switched.
            if (onChangeCamera != null)
            {
                onChangeCamera(newIdCamera);
            }
            cameras[idCameraPhotoMode].gameObject.SetActive(false);
            cameras[newIdCamera].gameObject.SetActive(true);
            curCamera = cameras[newIdCamera];
            idCameraPhotoMode = newIdCamera;
            currentCamera = newIdCamera;
        }
        else
        {
            if (onChangeCamera != null)
            {
                onChangeCamera(newIdCamera);
            }
            // Only the camera tracked by idCamera is turned off, and photo-mode switches leave
            // idCamera unchanged.
            cameras[idCamera].gameObject.SetActive(false);
            cameras[newIdCamera].gameObject.SetActive(true);
            curCamera = cameras[newIdCamera];
            idCamera = newIdCamera;
            currentCamera = newIdCamera;
        }
    }
}
