/*
 * Tags a color list item with its index; a click flags scrolling.
 */
using UnityEngine;

public class IdCarColor : MonoBehaviour
{

    [HideInInspector]
    public int idColor;

    public UITexture texture;


    public UITexture back;

    public void OnClick()
    {
        CarColorScrollController.scrollStart = true;
    }

}
