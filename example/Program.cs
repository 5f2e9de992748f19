// The start: the host part that Unity plays. It registers the build's scenes, fills each scene with the game's
// objects as the scene holds them, runs frames and taps buttons the way NGUI delivers them, and prints what the
// player would see.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static GameObject mainMenu, settingsMenu;
    static UpdateMenus btnSettings;

    static void Main()
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "game-example"));
        EngineHost.AddScene(1, "menu");
        EngineHost.AddScene(2, "game");
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == 1) FillMenu();
        };

        SceneManager.LoadScene(1);
        EngineHost.Run(0.5f);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        Print();

        Console.WriteLine("Tap: " + btnSettings.name);
        UICamera.Notify(btnSettings.gameObject, "OnClick", null);
        EngineHost.Step();
        Print();
    }

    static void Print()
    {
        Console.WriteLine("  main menu shown: " + mainMenu.activeSelf + ", settings shown: " + settingsMenu.activeSelf);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    static void FillMenu()
    {
        Make("InfoScenes").AddComponent<InfoScenes>();
        var root = Make("UI Root");
        mainMenu = Make("MainMenu", root);
        settingsMenu = Make("SettingsMenu", root);
        settingsMenu.SetActive(false);
        btnSettings = Make("BtnSettings", mainMenu).AddComponent<UpdateMenus>();
        btnSettings.menusToEnable = new[] { settingsMenu };
        btnSettings.menusToDisable = new[] { mainMenu };
        Make("BtnBack", settingsMenu).AddComponent<HideMenu>().menuForHide = settingsMenu;
    }
}
