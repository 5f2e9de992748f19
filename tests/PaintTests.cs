/*
 * Exercises the garage's colour pickers on car id 20. Each test builds a swatch list inside
 * Garage.Build, scrolls it, then checks the prefs key saved for that car and the colour its
 * material now shows. Swatches assembles the picker hierarchy shared by every picker and lets each
 * test attach its own id component to the swatch prefab. Scroll opens the picker, drags it by
 * whole swatches and runs one second so centring settles. Whitening a material and calling
 * ChangeCarNow checks that the saved choice is applied again.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Garage paint, rim colour, glass and colour filter pickers, on the garage's car 1 (id 20): the settled choice is applied and saved.</summary>
public class PaintTests : SceneTest
{
    const int Id = 20;

    /// <summary>
    /// IdCar is set before every test, so the garage shows car 20 and the prefs keys checked end in
    /// 20.
    /// </summary>
    public PaintTests() { ObscuredPrefs.SetInt("IdCar", Id); }

    class Picker { public GameObject menu, view, wrap, item; public UIPanel panel; public UIScrollView scroll; public UIWrapContent content; public UICenterOnChild center; }

    /// <summary>A swatch picker as the menu holds it: Menu / View (UIPanel, vertical UIScrollView) / Wrap (UIWrapContent, UICenterOnChild), and the swatch prefab.</summary>
    static Picker Swatches(GameObject parent, Action<GameObject, UITexture, UITexture> addId)
    {
        var p = new Picker { menu = Make("Picker", parent) };
        // The menu starts inactive; Scroll activates it and steps once before dragging, by which
        // point Wrap already holds the created swatches.
        p.menu.SetActive(false);
        p.view = Make("View", p.menu);
        (p.panel = p.view.AddComponent<UIPanel>()).baseClipRegion = new Vector4(0, 0, 120, 300);
        (p.scroll = p.view.AddComponent<UIScrollView>()).movement = UIScrollView.Movement.Vertical;
        p.wrap = Make("Wrap", p.view);
        (p.content, p.center) = (p.wrap.AddComponent<UIWrapContent>(), p.wrap.AddComponent<UICenterOnChild>());
        p.item = new GameObject("Swatch");
        // Swatches are 100 units tall and the drag in Scroll is 100 per swatch, so a drag of n
        // moves the list by n swatches.
        p.item.AddComponent<BoxCollider>().size = new Vector3(100, 100, 0);
        p.item.AddComponent<UIDragScrollView>();
        addId(p.item, Make("Texture", p.item).AddComponent<UITexture>(), Make("Back", p.item).AddComponent<UITexture>());
        // The swatch is registered as a prefab and then handed to the item creator as itemPrefab.
        EngineHost.Prefab(p.item);
        return p;
    }

    /// <summary>Opens the picker, drags the list up by the given number of swatches, lets go and lets it settle.</summary>
    static void Scroll(Picker p, int swatches)
    {
        p.menu.SetActive(true);
        EngineHost.Step();
        var swatch = p.wrap.transform.GetChild(0).gameObject;
        // Press, drag and release are sent to the first swatch, whose UIDragScrollView passes the
        // drag to the scroll view; the drag is upward by 100 per swatch.
        UICamera.Notify(swatch, "OnPress", true);
        UICamera.Notify(swatch, "OnDrag", new Vector2(0, 100 * swatches));
        UICamera.Notify(swatch, "OnPress", false);
        // One second lets the list come to rest on a centred swatch before the applied colour is
        // checked.
        EngineHost.Run(1f);
    }

    [Fact]
    public void PaintPickerPaintsTheCarWithTheSettledSwatchAndTheCarKeepsIt()
    {
        Picker p = null;
        var g = Garage.Build(s =>
        {
            p = Swatches(s.uiRoot, (go, tex, back) => { var id = go.AddComponent<IdCarColor>(); (id.texture, id.back) = (tex, back); });
            var items = p.menu.AddComponent<CreateItemsCarColor>();
            (items.itemPrefab, items.parentItem, items.scrollView, items.panel, items.wrap, items.panelGO) = (p.item, p.wrap, p.scroll, p.panel, p.content, p.view);
            var c = p.view.AddComponent<CarColorScrollController>();
            (c.scrollView, c.createItems, c.centeronChild) = (p.scroll, items, p.center);
        });
        EngineHost.Step();
        // Two swatches settle on index 2, saved as MaterialId20, and body material slot 1 turns
        // blue.
        Scroll(p, 2);
        Assert.Equal(2, ObscuredPrefs.GetInt("MaterialId" + Id));
        Assert.Equal(Color.blue, g.info.materialCars[1].color);

        g.info.materialCars[1].color = Color.white; // the body material as a new run loads it
        // ChangeCarNow applies the saved choice again, turning the whitened material back to blue.
        g.changeCar.ChangeCarNow(Id);
        Assert.Equal(Color.blue, g.info.materialCars[1].color);
    }

    [Fact]
    public void RimPickerRecoloursTheFittedRimAndIsSavedPerCar()
    {
        Picker p = null;
        var g = Garage.Build(s =>
        {
            p = Swatches(s.uiRoot, (go, tex, back) => { var id = go.AddComponent<IdRimColor>(); (id.texture, id.back) = (tex, back); });
            var items = p.menu.AddComponent<CreateItemsRimColor>();
            (items.itemPrefab, items.parentItem, items.scrollView, items.panel, items.wrap, items.panelGO) = (p.item, p.wrap, p.scroll, p.panel, p.content, p.view);
            var c = p.view.AddComponent<RimColorScrollController>();
            (c.scrollView, c.createItemsRimColor, c.centeronChild) = (p.scroll, items, p.center);
        });
        EngineHost.Step();
        // The rim colour is read from material slot 1 of the front-left wheel's mesh on the
        // current car.
        Material Rim() => g.changeCar.currentCar.GetComponent<Axles>().frontAxle.leftWheel.GetComponentInChildren<MeshRenderer>().sharedMaterials[1];
        // One swatch settles on index 1, saved per car as MaterialIdRim20, and the rim turns red.
        Scroll(p, 1);
        Assert.Equal(1, ObscuredPrefs.GetInt("MaterialIdRim" + Id));
        Assert.Equal(Color.red, Rim().color);

        Rim().color = Color.white;
        g.changeCar.ChangeCarNow(Id);
        Assert.Equal(Color.red, Rim().color);
    }

    [Fact]
    public void GlassPickerTintsTheGlassAndTheSliderSetsItsTransparency()
    {
        Picker p = null;
        UISlider slider = null;
        var g = Garage.Build(s =>
        {
            p = Swatches(s.uiRoot, (go, tex, back) => { var id = go.AddComponent<IdGlassColor>(); (id.texture, id.back) = (tex, back); });
            var items = p.menu.AddComponent<CreateItemsGlassColor>();
            (items.itemPrefab, items.parentItem, items.scrollView, items.panel, items.wrap, items.panelGO) = (p.item, p.wrap, p.scroll, p.panel, p.content, p.view);
            var c = p.view.AddComponent<GlassColorScrollController>();
            (c.scrollView, c.createItemsGlassColor, c.centeronChild) = (p.scroll, items, p.center);
            slider = Make("Transparency", p.menu).AddComponent<UISlider>();
            EventDelegate.Add(slider.onChange, slider.gameObject.AddComponent<ChangeTransparencyGlass>().OnValueChange);
        });
        EngineHost.Step();
        Scroll(p, 1);
        // Setting the value raises onChange, so ChangeTransparencyGlass saves 0.5 under
        // TransparencyGlass20, and _AlphaPower is expected to be 0.6.
        slider.value = 0.5f;
        var glass = g.changeCar.currentCar.GetComponent<ReferenceMaterialGlass>().glassMaterial;
        Assert.Equal(1, ObscuredPrefs.GetInt("MaterialIdGlass" + Id));
        Assert.Equal(Color.green, glass.GetColor("_TintColor"));
        Assert.Equal(0.6f, glass.GetFloat("_AlphaPower"), 4);
        Assert.Equal(0.5f, ObscuredPrefs.GetFloat("TransparencyGlass" + Id));
    }

    [Fact]
    public void PartsPutOnACarOtherThanTheBrowsedOneTakeThatCarsSavedValues()
    {
        // Car 30's values are saved while car 20 is the browsed car. The two set-now calls receive
        // 30 and must use its keys: transparency 1 gives _AlphaPower 0.8, and wheel size 1 and
        // height 1 give a scale of 1.5 and a height of 0.2.
        ObscuredPrefs.SetFloat("TransparencyGlass30", 1f);
        ObscuredPrefs.SetBool("30IsBuyedElementWheel1", true);
        ObscuredPrefs.SetFloat("SizeWheelFrontYZ30", 1f);
        ObscuredPrefs.SetFloat("HeightFrontWheels30", 1f);
        var g = Garage.Build();
        EngineHost.Step();
        var car = UnityEngine.Object.Instantiate(g.info.cars[2].carPrefab);
        SetGlassColor.SetGlassColorNow(30, 0, car);
        SetNewWheel.SetNewWheelNow(30, 1, car);
        Assert.Equal(0.8f, car.GetComponent<ReferenceMaterialGlass>().glassMaterial.GetFloat("_AlphaPower"), 4);
        Assert.Equal(1.5f, SetNewWheel.findChildInHierarchy(car, "wheel_lf").localScale.y);
        Assert.Equal(0.2f, SetNewWheel.findChildInHierarchy(car, "WheelFL").localPosition.y, 3);
    }

    [Fact]
    public void ColourFilterTakesTheCentredPresetsLookupTexture()
    {
        ChromaticaStudio studio = null;
        GameObject preset = null;
        // There are two lookup textures for three presets. The tapped preset is the last one made
        // (Preset2), and it is expected to select luts[1] and save ChromaticaIndex 2.
        var luts = new Texture[] { new Texture2D(4, 4), new Texture2D(4, 4) };
        EngineHost.AddScene(1, "menu");
        SceneManager.sceneLoaded += (scene, mode) => Garage.Build(s =>
        {
            var camera = Make("MenuCamera");
            camera.AddComponent<Camera>();
            studio = camera.AddComponent<ChromaticaStudio>();
            Make("ChromaticaData").AddComponent<ChromaticaData>().texture = luts;
            // WheelLightTests.List returns the scroll-view object and hands back its panel and
            // grid, which the controller is wired to.
            var view = WheelLightTests.List(s.uiRoot, out var panel, out var grid);
            for (int i = 0; i < 3; i++)
            {
                preset = Make("Preset" + i, grid.gameObject);
                preset.AddComponent<UITexture>(); preset.AddComponent<UICenterOnClick>(); preset.AddComponent<OnClickChromatica>();
            }
            var c = view.AddComponent<ChromaticaScrollController>();
            (c.scrollView, c.centeronChild, c.panel, c.grid, c.panelGO, c.menuSceneCamera) = (view.GetComponent<UIScrollView>(), grid.GetComponent<UICenterOnChild>(), panel, grid, view, camera.GetComponent<Camera>());
        });
        // The garage exists only after scene 1 loads; half a second later no lookup texture is set
        // yet.
        SceneManager.LoadScene(1);
        EngineHost.Run(0.5f);
        Assert.Null(studio.LookupTexture);

        Tap(preset.transform);
        EngineHost.Run(2f);
        Assert.Same(luts[1], studio.LookupTexture);
        Assert.Equal(2, ObscuredPrefs.GetInt("ChromaticaIndex"));
    }
}
