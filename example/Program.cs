// The start: the host part that Unity plays. It registers the build's scenes, fills each scene with the game's
// objects as the scene holds them, runs frames and taps buttons the way NGUI delivers them, and prints what the
// player would see.
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static Garage.Scene garage;
    static GameObject mainMenu, settingsMenu;
    static UpdateMenus btnSettings;
    static BtnNextCar btnNext;
    static BuyCarOnClick btnBuy;
    static StartGame btnPlay;
    static ShowCostCar price;

    static void Main()
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "game-example"));
        EngineHost.AddScene(1, "menu");
        EngineHost.AddScene(2, "game");
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == 1) FillMenu();
        };
        if (!ObscuredPrefs.GetBool("IsOpenCar" + Garage.Ids[1]))
            ScoreCar.SetTotalScoreCar(0, 600);

        SceneManager.LoadScene(1);
        EngineHost.Run(0.5f);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        Print();

        Tap(btnSettings);
        Tap(settingsMenu.GetComponentInChildren<UpdateMenus>());
        Tap(btnNext);
        price.gameObject.SetActive(true);
        Console.WriteLine("  " + price.lblCarName.text + ", " + price.lblPrice.text);
        Tap(btnBuy);
        EngineHost.Run(0.1f);
        Console.WriteLine("  sync: " + garage.syncStatus.text);
        Tap(btnPlay);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
    }

    static void Tap(Component button)
    {
        Console.WriteLine("Tap: " + button.name);
        UICamera.Notify(button.gameObject, "OnClick", null);
        EngineHost.Step();
        Print();
    }

    static void Print()
    {
        if (SceneManager.GetActiveScene().buildIndex != 1) return;
        Console.WriteLine("  main menu shown: " + mainMenu.activeSelf + ", settings shown: " + settingsMenu.activeSelf);
        Console.WriteLine("  car: " + SetCarInfo.obj.cars[garage.changeCar.indexCar].carName +
                          ", points: " + garage.currency.labelPoints.text + ", km: " + garage.currency.labelKilometers.text);
    }

    static GameObject Make(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static OnChangeStateBtn StateButton(string name, GameObject parent)
    {
        var state = Make(name, parent).AddComponent<OnChangeStateBtn>();
        state.btn = state.gameObject.AddComponent<UIButton>();
        return state;
    }

    static void FillMenu()
    {
        garage = Garage.Build(g =>
        {
            mainMenu = Make("MainMenu", g.uiRoot);
            settingsMenu = Make("SettingsMenu", g.uiRoot);
            settingsMenu.SetActive(false);
            btnSettings = Make("BtnSettings", mainMenu).AddComponent<UpdateMenus>();
            btnSettings.menusToEnable = new[] { settingsMenu };
            btnSettings.menusToDisable = new[] { mainMenu };
            var back = Make("BtnBack", settingsMenu).AddComponent<UpdateMenus>();
            back.menusToEnable = new[] { mainMenu };
            back.menusToDisable = new[] { settingsMenu };

            var next = StateButton("BtnNextCar", mainMenu);
            var prev = StateButton("BtnPrevCar", mainMenu);
            var select = StateButton("BtnSelectCar", mainMenu);
            select.gameObject.AddComponent<SelectCar>().changeStateBtn = select;
            btnNext = next.gameObject.AddComponent<BtnNextCar>();
            var btnPrev = prev.gameObject.AddComponent<BtnPrevCar>();
            btnNext.changeStateBtnNext = btnPrev.changeStateBtnNext = next;
            btnNext.changeStateBtnPrev = btnPrev.changeStateBtnPrev = prev;
            btnNext.changeStateBtnSelect = btnPrev.changeStateBtnSelect = select;
            btnNext.changeCar = btnPrev.changeCar = g.changeCar;
            btnNext.setCarInfo = btnPrev.setCarInfo = g.info;
            price = Make("PricePanel", mainMenu).AddComponent<ShowCostCar>();
            price.lblCarName = Make("Name", price.gameObject).AddComponent<UILabel>();
            price.lblPrice = Make("Price", price.gameObject).AddComponent<UILabel>();
            price.gameObject.SetActive(false);
            btnBuy = Make("BtnBuyCar", mainMenu).AddComponent<BuyCarOnClick>();
            btnPlay = Make("BtnPlay", mainMenu).AddComponent<StartGame>();
        });
    }
}
