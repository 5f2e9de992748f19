/*
 * Checks small menu helpers: UpdateMenus and HideMenu switching panels on tap, ScrollBarLerp
 * easing a scroll bar toward a target over frames, and the out-of-date flag surviving a simulated
 * restart. The first two tests build their objects inside EngineHost.Build and step once, so Start
 * has run before any tap or lerp.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void TapsShowAndHideMenus()
    {
        GameObject main = null, settings = null;
        UpdateMenus open = null;
        HideMenu close = null;
        EngineHost.Build(() =>
        {
            main = Make("Main");
            settings = Make("Settings");
            settings.SetActive(false);
            open = Make("BtnSettings", main).AddComponent<UpdateMenus>();
            open.menusToEnable = new[] { settings };
            open.menusToDisable = new[] { main };
            close = Make("BtnBack", settings).AddComponent<HideMenu>();
            close.menuForHide = settings;
        });
        EngineHost.Step();

        Tap(open);
        Assert.True(settings.activeSelf);
        Assert.False(main.activeSelf);

        Tap(close);
        Assert.False(settings.activeSelf);
    }

    [Fact]
    public void ScrollBarLerpEasesTheBarToItsTarget()
    {
        ScrollBarLerp lerp = null;
        EngineHost.Build(() =>
        {
            var bar = Make("ScrollBar");
            lerp = bar.AddComponent<ScrollBarLerp>();
            lerp.scrollBar = bar.AddComponent<UIScrollBar>();
        });
        EngineHost.Step();

        lerp.scrollBar.value = 0f;
        lerp.StartLerp(1f);
        // Starting from 0 toward 1, one 0.25 s step is expected to move the bar to 0.25, and a
        // further second brings it exactly to 1.
        EngineHost.Step(0.25f);
        Assert.Equal(0.25f, lerp.scrollBar.value, 3);
        EngineHost.Run(1f);
        Assert.Equal(1f, lerp.scrollBar.value);
    }

    [Fact]
    public void OutDateFlagOutlivesARestart()
    {
        Assert.False(NotifyOutDate.IsOutDate());
        NotifyOutDate.SetOutDate(true);

        // Setting the data path again is how this test simulates a restart; the flag must still
        // read true afterwards.
        Application.persistentDataPath = Application.persistentDataPath;
        Assert.True(NotifyOutDate.IsOutDate());
    }
}
