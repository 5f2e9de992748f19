/*
 * Drives the level-selection screen in one of two modes. In button mode, OnEnable restores the
 * current level and ChangeLevel fills a single shared texture, price and button set, while Next
 * and Prev step through levels by index. In scroll-view mode, Awake builds one item per level
 * spaced by width, and OnChange, hooked to the scroll bar, picks the item nearest the panel center
 * and redraws every item's buttons and lock textures. Level ids and array indexes are converted
 * both ways through ConvertIdToGPId, and the property setters keep each id and its index in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class LevelNavigation : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; other scripts, such as the day/night toggle, reach this screen through it.
    /// </summary>
    public static LevelNavigation obj;

    public TypeNavigation typeNavigation;
    /// <summary>
    /// Horizontal spacing between scroll items; SetCentralElement uses the same value to compute
    /// the scroll offset, so both stay consistent.
    /// </summary>
    public float width = 600;
    public GameObject itemPrefab;
    public GameObject itemParent;
    public GameObject btnBack;

    //The objects containing all display information for the levels
    public static GameObject[] items;

    /// <summary>
    /// Holds the level count in scroll mode, but SetStateButtons overwrites it with the count minus
    /// one, the last valid index, which Next and Prev compare against.
    /// </summary>
    private int nrTotalLevels;

    public UIScrollView uiScrollView;
    public SpringPanel sp;

    private DataLevel[] dataLevels;

    //Button for general use (view level description or select a level one)
    public OnChangeStateBtn changeStateBtnSelect;
    public GameObject priceDisplayGO;

    public GameObject btnBuyGO;
    public GameObject btnInfoGO;

    public GameObject btnNextGO;
    public GameObject btnPrevGO;
    public GameObject btnCloseGO;
    public GameObject btnBackGO;

    public GameObject textureLockDayGO;
    public GameObject textureLockNightGO;

    public GameObject kmWallet;
    public GameObject toggleDayNight;

    //Texture from level chosen
    public UITexture textureLevel;

    public GameObject spriteNew;

    //Index for the current level
    private int _idLevelSelected;
    /// <summary>
    /// Assigning the property, not the backing field, is what keeps indexLevelSelected matched to
    /// the id.
    /// </summary>
    public int idLevelSelected
    {
        get { return _idLevelSelected; }
        set
        {
            _idLevelSelected = value;
            indexLevelSelected = ConvertIdToGPId.GPIdToIdForLevel(value);
        }
    }

    // We use this index for the current level lsat was selected
    public int indexLevelSelected;

    //Level which is selected for play
    private static int _idCurrentLevel;
    /// <summary>
    /// Static, so the browsed level is kept between enables; the setter recomputes
    /// indexCurrentLevel on every assignment.
    /// </summary>
    public static int idCurrentLevel
    {
        get { return _idCurrentLevel; }
        set
        {
            _idCurrentLevel = value;

            indexCurrentLevel = ConvertIdToGPId.GPIdToIdForLevel(value);

        }
    }

    //This is browsing the level we currently select for play or view description
    public static int indexCurrentLevel;

    //Cost for current level
    public UILabel lblCost;

    //Texts which show total distance
    public UILabel lblKilometers;

    /// <summary>
    /// Cleared while a level's panel is open, so scroll bar changes stop re-picking the center
    /// item.
    /// </summary>
    private bool canUpdateCentralElement = true;
    /// <summary>
    /// -1 never equals a real index, so the next OnChange redraws every item; several methods reset
    /// it to force that.
    /// </summary>
    private int lastCentralElement = -1;
    [HideInInspector]
    public bool lastState;
    public GameObject btnBackFromPanels;

    public enum TypeNavigation
    {
        ButtonNavigation,
        ScrollViewNavigation
    }

    /// <summary>
    /// For button navigation , we get the id level and set the texture
    /// For ScrollView navigation, we create all elements and set states for buttons
    /// </summary>
    public void Awake()
    {
        // Loading through the property also fills indexCurrentLevel before anything reads it.
        idCurrentLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("IdLevel");

        obj = this;
        if (typeNavigation == TypeNavigation.ScrollViewNavigation)
        {
            // Items must exist before OnChange is hooked to the scroll bar, because OnChange walks
            // dataLevels.
            CreateItems();
            UIProgressBar p = uiScrollView.horizontalScrollBar;
            EventDelegate.Add(p.onChange, OnChange);
        }
    }

    void OnEnableChangelevelOnEvent()
    {
        // After the object itself was turned off, the saved level is reloaded; otherwise the level
        // browsed last stays shown.
        if (lastState == false)
        {
            idCurrentLevel = ObscuredPrefs.GetInt("IdLevel");
            ChangeLevel(idCurrentLevel);
        }
        else
        {
            ChangeLevel(idCurrentLevel);
        }
    }

    void OnEnable()
    {
        switch (typeNavigation)
        {
            case TypeNavigation.ButtonNavigation:
            {
                OnEnableChangelevelOnEvent();
                SetStateButtons();
            }
            break;

            case TypeNavigation.ScrollViewNavigation:
            {
                // Centering runs as a coroutine so it can wait one frame.
                StartCoroutine(SetCentralElement());
            }
            break;
        }
    }

    /// <summary>
    /// Drag the last level played on central item.
    /// </summary>
    public IEnumerator SetCentralElement()
    {
        // Yields one frame so the positioning below happens after the enable frame.
        yield return null;

        if (lastState == false)
        {
            idCurrentLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("IdLevel");
        }

        int indexLevel = ConvertIdToGPId.GPIdToIdForLevel(idCurrentLevel);
        // A very high spring strength makes the panel reach its target almost at once.
        sp.strength = 10000;
        Vector3 v;
        v = sp.target;
        float initialPosition = 0;

        // Item i sits at x = i * width, so the panel must move the opposite way: index 3 with
        // width 600 gives a target x of -1800.
        v = new Vector3(initialPosition - indexLevel * width, v.y, v.z);
        sp.target = v;
        sp.enabled = true;
        // Resetting forces OnChange to redraw all items even if the center index has not changed.
        lastCentralElement = -1;
        OnChange();
    }

    /// <summary>
    /// Back to main menu of level navigation
    /// </summary>
    public void BackMenu()
    {
        // Undoes ShowMenu: dragging returns on every item and center picking resumes, then the
        // reset index makes OnChange redraw everything.
        for (int i = 0; i < nrTotalLevels; i++)
        {
            dataLevels[i].GetComponent<UIDragScrollView>().enabled = true;
        }

        canUpdateCentralElement = true;
        lastCentralElement = -1;

        btnBackFromPanels.SetActive(false);
        btnBack.SetActive(true);
        kmWallet.SetActive(true);
        toggleDayNight.SetActive(true);

        OnChange();
    }

    /// <summary>
    /// Show price and buy button or level info
    /// </summary>
    public void ShowMenu()
    {
        // Freezes the list while a level panel is shown: no dragging, no center updates and every
        // per-item button hidden.
        for (int i = 0; i < nrTotalLevels; i++)
        {
            dataLevels[i].GetComponent<UIDragScrollView>().enabled = false;
        }

        canUpdateCentralElement = false;

        btnBackFromPanels.SetActive(true);
        btnBack.SetActive(false);
        kmWallet.SetActive(false);
        toggleDayNight.SetActive(false);

        HideAllButtons();
    }

    public void ShowInfoMenu()
    {
        ShowMenu();
    }

    public GameObject UIShop;
    public GameObject UIMenu;

    /// <summary>
    /// Switches to the shop and also restores the list state, so it is usable on return.
    /// </summary>
    public void ShowShopMenu()
    {
        UIShop.SetActive(true);
        UIMenu.SetActive(false);
        BackMenu();
    }

    /// <summary>
    /// Hides every per-item button, label, lock texture, price and panel; callers then turn on only
    /// what they need.
    /// </summary>
    public void HideAllButtons()
    {
        for (int i = 0; i < nrTotalLevels; i++)
        {
            dataLevels[i].btnOpenBuy.SetActive(false);
            dataLevels[i].btnClose.SetActive(false);
            dataLevels[i].btnInfo.SetActive(false);
            dataLevels[i].btnSelect.SetActive(false);
            dataLevels[i].lblSelected.SetActive(false);

            dataLevels[i].textureLockDayGO.SetActive(false);
            dataLevels[i].textureLockNightGO.SetActive(false);
            dataLevels[i].priceDisplayGO.SetActive(false);

            dataLevels[i].pBuy.SetActive(false);
            dataLevels[i].pInfo.SetActive(false);
            dataLevels[i].pClose.SetActive(false);
        }
    }

    public void ChangeTextureDayNight()
    {
        // Every item's mini texture follows the saved "Day" flag, but the lock overlay is set only
        // on the center item, and only if it is still locked.
        bool day = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Day");
        int indexCurrentLevelDayNight = DetermineCentralElement();

        for (int i = 0; i < nrTotalLevels; i++)
        {
            if (day)
                dataLevels[i].textureLevel.mainTexture = SetLevelInfo.obj.levels[i].textureDayMini;
            else
                dataLevels[i].textureLevel.mainTexture = SetLevelInfo.obj.levels[i].textureNightMini;
        }
        // dataLevels is indexed by position, while the "IsOpenLevel" keys use the converted id.
        int indexId = ConvertIdToGPId.ToIdGPForLevel(indexCurrentLevelDayNight);
        bool isOpen = ObscuredPrefs.GetBool("IsOpenLevel" + indexId.ToString());

        if (!isOpen)
        {
            if (day)
            {
                dataLevels[indexCurrentLevelDayNight].textureLockDayGO.SetActive(true);
                dataLevels[indexCurrentLevelDayNight].textureLockNightGO.SetActive(false);
            }
            else
            {
                dataLevels[indexCurrentLevelDayNight].textureLockDayGO.SetActive(false);
                dataLevels[indexCurrentLevelDayNight].textureLockNightGO.SetActive(true);
            }
        }
    }

    public void OnChange()
    {
        // Fires on every scroll bar change; real work happens only when the center item differs
        // from lastCentralElement.
        if (canUpdateCentralElement)
        {
            if (typeNavigation == TypeNavigation.ScrollViewNavigation)
            {
                // This local hides the static field of the same name; the static is updated
                // through the idCurrentLevel setter below.
                int indexCurrentLevel = DetermineCentralElement();
                if (lastCentralElement != indexCurrentLevel)
                {
                    HideAllButtons();

                    idCurrentLevel = ConvertIdToGPId.ToIdGPForLevel(indexCurrentLevel);

                    // Only the center item keeps its Select, Close and Info colliders enabled, so
                    // off-center buttons cannot be clicked, yet every item still has its state
                    // redrawn.
                    for (int i = 0; i < nrTotalLevels; i++)
                    {
                        if (i != indexCurrentLevel)
                        {
                            dataLevels[i].btnSelectScript.enabled = false;
                            dataLevels[i].btnCloseScript.enabled = false;
                            dataLevels[i].btnInfoScript.enabled = false;
                        }
                        else
                        {
                            dataLevels[i].btnSelectScript.enabled = true;
                            dataLevels[i].btnCloseScript.enabled = true;
                            dataLevels[i].btnInfoScript.enabled = true;
                        }
                        ShowOptionCentralElement(i);
                    }
                    lastCentralElement = indexCurrentLevel;
                }
            }
        }
    }

    /// <summary>
    /// Sets one item from saved state: an open level shows Select and Info, while a locked level
    /// shows its price, Buy or the closed button, and the day or night lock overlay.
    /// </summary>
    public void ShowOptionCentralElement(int indexElement)
    {
        bool day = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Day");
        int idLevel = ObscuredPrefs.GetInt("IdLevel");
        // Local id for this item, hiding the static field; it is compared with the saved "IdLevel"
        // below.
        int idCurrentLevel = ConvertIdToGPId.ToIdGPForLevel(indexElement);
        bool isOpen = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("IsOpenLevel" + idCurrentLevel.ToString());
        if (isOpen)
        {
            dataLevels[indexElement].btnClose.SetActive(false);
            dataLevels[indexElement].btnOpenBuy.SetActive(false);
            dataLevels[indexElement].priceDisplayGO.SetActive(false);
            dataLevels[indexElement].btnSelect.SetActive(true);
            // Select gets state true unless this item is already the saved level.
            if (idLevel != idCurrentLevel)
            {
                dataLevels[indexElement].changeStateBtnSelect.ChangeState(true);
            }
            else
            {
                dataLevels[indexElement].changeStateBtnSelect.ChangeState(false);
            }

            dataLevels[indexElement].btnInfo.SetActive(true);
        }
        else
        {
            dataLevels[indexElement].priceDisplayGO.SetActive(true);
            dataLevels[indexElement].lblCost.text = SetLevelInfo.obj.levels[indexElement].needScoreLevel.ToString();

            float totalKilometers = DistanceLevel.GetTotalDistance();
            // With needScoreLevel 50, a total of 52.30 km shows the buy button and 49.90 km shows
            // the closed one.
            if (totalKilometers >= SetLevelInfo.obj.levels[indexElement].needScoreLevel)
            {
                dataLevels[indexElement].btnOpenBuy.SetActive(true);
                dataLevels[indexElement].btnClose.SetActive(false);
            }
            else
            {
                dataLevels[indexElement].btnOpenBuy.SetActive(false);
                dataLevels[indexElement].btnClose.SetActive(true);
            }
            dataLevels[indexElement].btnSelect.SetActive(false);
            dataLevels[indexElement].btnInfo.SetActive(false);

            if (day)
            {
                dataLevels[indexElement].textureLockDayGO.SetActive(true);
                dataLevels[indexElement].textureLockNightGO.SetActive(false);
            }
            else
            {
                dataLevels[indexElement].textureLockDayGO.SetActive(false);
                dataLevels[indexElement].textureLockNightGO.SetActive(true);
            }
        }

        // Runs once per item, so the label is rewritten with the same total each time.
        lblKilometers.text = DistanceLevel.GetTotalDistance().ToString("0.00");

        // The "new" badge shows only for levels flagged new that are still locked.
        if (SetLevelInfo.obj.levels[indexElement].isNew && !isOpen)
            dataLevels[indexElement].spriteNew.SetActive(true);
        else
            dataLevels[indexElement].spriteNew.SetActive(false);
    }

    public int DetermineCentralElement()
    {
        Vector3[] corners = uiScrollView.panel.worldCorners;
        // The midpoint of corners 1 and 2 gives the panel's horizontal center; y and z are zeroed
        // so only the x distance counts.
        Vector3 centralPoint = (corners[1] + corners[2]) * 0.5f;
        centralPoint.y = 0f;
        centralPoint.z = 0f;

        int index = 0;
        float distance = float.MaxValue;

        for (int i = 0, imax = dataLevels.Length; i < imax; i++)
        {
            Vector3 cornerPoint = dataLevels[i].transform.position;
            cornerPoint.z = 0f;
            cornerPoint.y = 0f;
            float dist = Vector3.Distance(cornerPoint, centralPoint);
            // Strict less-than keeps the lower index on a tie; if no item is closer, index stays
            // 0.
            if (dist < distance)
            {
                index = i;
                distance = dist;
            }
        }

        return index;
    }

    /// <summary>
    /// Creates the buttons and set the elements
    /// </summary>
    public void CreateItems()
    {
        // Items go at x = 0, width, 2 * width and so on, so with width 600 item 2 sits at 1200,
        // matching the offset SetCentralElement uses.
        float tempPosition = 0;
        nrTotalLevels = SetLevelInfo.obj.levels.Length;

        items = new GameObject[nrTotalLevels];
        dataLevels = new DataLevel[nrTotalLevels];

        Vector3 localPosition = itemPrefab.transform.localPosition;

        bool day = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Day");
        for (int i = 0; i < nrTotalLevels; i++)
        {
            items[i] = Instantiate(itemPrefab);
            // Setting parent keeps the world scale, so the local scale is reset to 1 right after.
            items[i].transform.parent = itemParent.transform;
            items[i].transform.localScale = new Vector3(1, 1, 1);

            //We reference all elements
            dataLevels[i] = items[i].GetComponent<DataLevel>();
            // Colliders are cached so OnChange can switch each item's clickability cheaply.
            dataLevels[i].btnSelectScript = dataLevels[i].btnSelect.GetComponent<BoxCollider>();
            dataLevels[i].btnCloseScript = dataLevels[i].btnClose.GetComponent<BoxCollider>();
            dataLevels[i].btnInfoScript = dataLevels[i].btnInfo.GetComponent<BoxCollider>();

            if (day)
            {
                dataLevels[i].textureLevel.mainTexture = SetLevelInfo.obj.levels[i].textureDayMini;
            }
            else
            {
                dataLevels[i].textureLevel.mainTexture = SetLevelInfo.obj.levels[i].textureNightMini;
            }

            // Info, Open-buy and Close enter panel mode; Buy and Shop leave it.
            EventDelegate.Add(dataLevels[i].btnInfo.GetComponent<UIButton>().onClick, ShowInfoMenu);
            EventDelegate.Add(dataLevels[i].btnBuy.GetComponent<UIButton>().onClick, BackMenu);
            EventDelegate.Add(dataLevels[i].btnOpenBuy.GetComponent<UIButton>().onClick, ShowMenu);
            EventDelegate.Add(dataLevels[i].btnShop.GetComponent<UIButton>().onClick, ShowShopMenu);
            EventDelegate.Add(dataLevels[i].btnClose.GetComponent<UIButton>().onClick, ShowMenu);

            items[i].transform.localPosition = new Vector3(tempPosition, localPosition.y, localPosition.z);
            tempPosition += width;
        }
        // The shared back button is wired once, outside the per-item loop.
        EventDelegate.Add(btnBackFromPanels.GetComponent<UIButton>().onClick, BackMenu);
    }

    private void SetStateButtons()
    {
        // This becomes the last valid index: with 5 levels it is 4, so Next is disabled at index 4
        // and Prev at index 0.
        nrTotalLevels = SetLevelInfo.obj.levels.Length - 1;

        if (indexCurrentLevel == nrTotalLevels)
        {
            changeStateBtnNext.ChangeState(false);
        }
        else
        {
            changeStateBtnNext.ChangeState(true);
        }

        if (indexCurrentLevel == 0)
        {
            changeStateBtnPrev.ChangeState(false);
        }
        else
        {
            changeStateBtnPrev.ChangeState(true);
        }
    }

    public OnChangeStateBtn changeStateBtnNext;
    public OnChangeStateBtn changeStateBtnPrev;
    public void OnClickNextLevel()
    {
        // Relies on nrTotalLevels having been set to the last index by SetStateButtons during
        // OnEnable.
        if (indexCurrentLevel < nrTotalLevels)
        {
            // The setter moves indexCurrentLevel one step forward, so the bound check below sees
            // the new index.
            idCurrentLevel = ConvertIdToGPId.ToIdGPForLevel(indexCurrentLevel + 1);
            ChangeLevel(idCurrentLevel);

            if (indexCurrentLevel == nrTotalLevels)
            {
                changeStateBtnNext.ChangeState(false);
            }

            if (changeStateBtnPrev.btn.isEnabled == false)
            {
                changeStateBtnPrev.ChangeState(true);
            }
        }
    }

    public void OnClickPrevLevel()
    {
        if (indexCurrentLevel >= 1)
        {
            // The setter moves indexCurrentLevel one step back before the bound check below.
            idCurrentLevel = ConvertIdToGPId.ToIdGPForLevel(indexCurrentLevel - 1);
            ChangeLevel(idCurrentLevel);

            if (indexCurrentLevel == 0)
            {
                changeStateBtnPrev.ChangeState(false);
            }

            if (changeStateBtnNext.btn.isEnabled == false)
            {
                changeStateBtnNext.ChangeState(true);
            }
        }
    }

    /// <summary>
    /// In scroll mode this only forces a redraw through OnChange; the switch fills the single
    /// shared view in button mode. The parameter hides the static field.
    /// </summary>
    public void ChangeLevel(int idCurrentLevel)
    {
        if (typeNavigation == TypeNavigation.ScrollViewNavigation)
        {
            lastCentralElement = -1;
            OnChange();
        }

        int indexCurrentLevel = ConvertIdToGPId.GPIdToIdForLevel(idCurrentLevel);
        // Going through the property also refreshes indexLevelSelected; Select is compared against
        // this saved id.
        idLevelSelected = ObscuredPrefs.GetInt("IdLevel");

        bool day = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Day");
        switch (typeNavigation)
        {
            case TypeNavigation.ButtonNavigation:
                {
                    if (!toggleDayNight.activeSelf)
                    {
                        toggleDayNight.SetActive(true);
                    }

                    if (day)
                        textureLevel.mainTexture = SetLevelInfo.obj.levels[indexCurrentLevel].textureDay;
                    else
                        textureLevel.mainTexture = SetLevelInfo.obj.levels[indexCurrentLevel].textureNight;

                    btnInfoGO.SetActive(true);
                    btnNextGO.SetActive(true);
                    btnPrevGO.SetActive(true);
                    btnBackGO.SetActive(true);
                    kmWallet.SetActive(true);

                    // Open state is keyed by level id, while the texture lookups above use the
                    // converted index.
                    bool isOpen = ObscuredPrefs.GetBool("IsOpenLevel" + idCurrentLevel.ToString());

                    lblKilometers.text = DistanceLevel.GetTotalDistance().ToString("0.00") + " " + Language.Get("KILOMETER_RANGE");

                    if (SetLevelInfo.obj.levels[indexCurrentLevel].isNew && !isOpen)
                        spriteNew.SetActive(true);
                    else
                        spriteNew.SetActive(false);

                    if (isOpen)
                    {
                        btnCloseGO.SetActive(false);
                        btnBuyGO.SetActive(false);
                        priceDisplayGO.SetActive(false);
                        changeStateBtnSelect.btn.gameObject.SetActive(true);
                        if (idLevelSelected != idCurrentLevel)
                        {
                            changeStateBtnSelect.ChangeState(true);
                        }
                        else
                        {
                            changeStateBtnSelect.ChangeState(false);
                        }
                        textureLockDayGO.SetActive(false);
                        textureLockNightGO.SetActive(false);
                        btnInfoGO.SetActive(true);
                    }
                    else
                    {

                        priceDisplayGO.SetActive(true);
                        // The label is built as the localized price word, the needed distance and
                        // the localized kilometer unit.
                        lblCost.text = Language.Get("PRICE");
                        lblCost.text += " ";
                        lblCost.text += SetLevelInfo.obj.levels[indexCurrentLevel].needScoreLevel.ToString();
                        lblCost.text += " ";
                        lblCost.text += Language.Get("KILOMETER_RANGE");
                        float totalKilometers = DistanceLevel.GetTotalDistance();
                        // Same rule as ShowOptionCentralElement: Buy once the total distance
                        // reaches needScoreLevel, otherwise the closed button.
                        if (totalKilometers >= SetLevelInfo.obj.levels[indexCurrentLevel].needScoreLevel)
                        {
                            btnBuyGO.SetActive(true);
                            btnCloseGO.SetActive(false);
                        }
                        else
                        {
                            btnBuyGO.SetActive(false);
                            btnCloseGO.SetActive(true);
                        }

                        changeStateBtnSelect.btn.gameObject.SetActive(false);
                        btnInfoGO.SetActive(false);

                        if (day)
                        {
                            textureLockDayGO.SetActive(true);
                            textureLockNightGO.SetActive(false);
                        }
                        else
                        {
                            textureLockDayGO.SetActive(false);
                            textureLockNightGO.SetActive(true);
                        }
                    }
                }
                break;
        }
    }

    void OnDisable()
    {
        // During OnDisable, activeSelf stays true when a parent was hidden or the component was
        // disabled, and is false when this object itself was turned off.
        if (gameObject.activeSelf == true)
        {
            lastState = true;
        }
        else
        {
            lastState = false;
        }
    }
}
