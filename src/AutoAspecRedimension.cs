/*
 * Sets the attached UITexture's height from its width and the first camera's aspect ratio, once at
 * start.
 */
using UnityEngine;

public class AutoAspecRedimension : MonoBehaviour {

    private UITexture textureForView;

    void Start()
    {
        textureForView = GetComponent<UITexture>();
        float Aspect = changeCamera.obj.cameras[0].aspect;

        textureForView.height = (int)(textureForView.width / Aspect);

    }

}
