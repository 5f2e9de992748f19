/*
 * Exposes the menu and game scene numbers through a static reference set in Awake.
 */
using UnityEngine;

public class InfoScenes : MonoBehaviour {

    public static InfoScenes obj;

    public int menuScene = 1;
    public int gameScene = 2;

    void Awake() {
        obj = this;
    }
}
