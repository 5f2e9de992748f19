/*
 * Decides whether the menu should flag a car, level or upgrade as new. A level or car counts when
 * its info entry is marked isNew and its saved open flag, read through ObscuredPrefs, is still
 * false. An owned car also counts when any of its upgrade entries is marked isNew and not saved as
 * bought. The upgrade checks share one pattern: they build a prefs key from the car's converted
 * id, a category suffix and the slot index, and stop at the first hit. Nothing is cached, so each
 * call reads SetLevelInfo.obj, SetCarInfo.obj and the prefs again.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheckNewElements : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so callers must run after this component's Start.
    /// </summary>
    public static CheckNewElements obj;
    // Use this for initialization
    void Start()
    {
        obj = this;
    }

    /// <summary>
    /// Returns true as soon as one level index passes ExistNewLevel, and false when the levels
    /// array is empty.
    /// </summary>
    public bool ExistNewElementsInLevels()
    {
        int lenghtArr = SetLevelInfo.obj.levels.Length;
        bool isOneNew = false;
        for (int i = 0; i < lenghtArr; i++)
        {
            if (ExistNewLevel(i))
            {
                isOneNew = true;
                break;
            }
        }
        return isOneNew;
    }

    public bool ExistNewElementsInCars()
    {
        int lenghtArr = SetCarInfo.obj.cars.Length;
        bool isOneNew = false;
        // For each car, a new car that is not yet open wins first. Otherwise its upgrades are
        // checked only if the car is already owned, so upgrades of locked cars never raise the
        // flag.
        for (int i = 0; i < lenghtArr; i++)
        {
            if (ExistNewCar(i) == true)
            {
                isOneNew = true;
                break;
            }

            // Owned state is keyed by the converted id, not the array index: the key is
            // "IsOpenCar" followed by ToIdGP(i).
            int idGP = ConvertIdToGPId.ToIdGP(i);
            bool isBuyed = ObscuredPrefs.GetBool("IsOpenCar" + idGP);

            if (isBuyed == true && ExistNewElements(i))
            {
                isOneNew = true;
                break;
            }
        }

        return isOneNew;
    }

    /// <summary>
    /// A level is new only while it is flagged isNew and not yet opened. Levels use ToIdGPForLevel,
    /// a different conversion from the one used for cars.
    /// </summary>
    public bool ExistNewLevel(int indexLevel)
    {
        if (SetLevelInfo.obj.levels[indexLevel].isNew)
        {
            int idGP = ConvertIdToGPId.ToIdGPForLevel(indexLevel);
            bool isBuyed = ObscuredPrefs.GetBool("IsOpenLevel" + idGP);
            
            if (isBuyed == false)
            {
                return true;
            }
        }
        return false;
    }

    public bool ExistNewCar(int indexCar)
    {
        if (SetCarInfo.obj.cars[indexCar].isNew)
        {
            int idGP = ConvertIdToGPId.ToIdGP(indexCar);
            bool isBuyed = ObscuredPrefs.GetBool("IsOpenCar" + idGP);

            if (isBuyed == false)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks the categories in a fixed order and returns on the first new one, so later categories
    /// are not read once one matches.
    /// </summary>
    public bool ExistNewElements(int indexCar)
    {
        if (ExistNewEngine(indexCar))
        {
            return true;
        }
        if (ExistNewTransmision(indexCar))
        {
            return true;
        }
        if (ExistNewSuspension(indexCar))
        {
            return true;
        }
        if (ExistNewBrake(indexCar))
        {
            return true;
        }
        if (ExistNewNitro(indexCar))
        {
            return true;
        }
        if (ExistNewWHeel(indexCar))
        {
            return true;
        }
        if (ExistNewTunning(indexCar))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scans slots in order and reads the saved flag only for slots marked isNew. An empty upgrade
    /// array yields false.
    /// </summary>
    public bool ExistNewEngine(int indexCar)
    {
        bool isOneNew = false;
        bool isBuyed = false;
        int lenghtArr = SetCarInfo.obj.cars[indexCar].engineUpgrade.Length;
        for (int i = 0; i < lenghtArr; i++)
        {
            if (SetCarInfo.obj.cars[indexCar].engineUpgrade[i].isNew)
            {
                // Engine keys use only "IsBuyedElement", with no category suffix. For example,
                // converted id 3 and slot 2 read "3IsBuyedElement2". Renaming any suffix changes
                // which saved flags are read.
                isBuyed = ObscuredPrefs.GetBool(ConvertIdToGPId.ToIdGP(indexCar) + "IsBuyedElement" + i);
                if (isBuyed == false)
                {
                    isOneNew = true;
                    break;
                }
            }
        }
        return isOneNew;
    }

    public bool ExistNewTransmision(int indexCar)
    {
        bool isOneNew = false;
        bool isBuyed = false;
        int lenghtArr = SetCarInfo.obj.cars[indexCar].transmisionUpgrade.Length;
        for (int i = 0; i < lenghtArr; i++)
        {
            if (SetCarInfo.obj.cars[indexCar].transmisionUpgrade[i].isNew)
            {
                // Same scan as the engine check; only the key suffix differs: "Transmision", and
                // in the methods below "Suspension", "Brake", "N2O" and "Wheel".
                isBuyed = ObscuredPrefs.GetBool(ConvertIdToGPId.ToIdGP(indexCar) + "IsBuyedElementTransmision" + i);
                if (isBuyed == false)
                {
                    isOneNew = true;
                    break;
                }
            }
        }
        return isOneNew;
    }

    public bool ExistNewSuspension(int indexCar)
    {
        bool isOneNew = false;
        bool isBuyed = false;
        int lenghtArr = SetCarInfo.obj.cars[indexCar].suspensionUpgrade.Length;
        for (int i = 0; i < lenghtArr; i++)
        {
            if (SetCarInfo.obj.cars[indexCar].suspensionUpgrade[i].isNew)
            {
                isBuyed = ObscuredPrefs.GetBool(ConvertIdToGPId.ToIdGP(indexCar) + "IsBuyedElementSuspension" + i);
                if (isBuyed == false)
                {
                    isOneNew = true;
                    break;
                }
            }
        }
        return isOneNew;
    }

    public bool ExistNewBrake(int indexCar)
    {
        bool isOneNew = false;
        bool isBuyed = false;
        int lenghtArr = SetCarInfo.obj.cars[indexCar].brakeUpgrade.Length;
        for (int i = 0; i < lenghtArr; i++)
        {
            if (SetCarInfo.obj.cars[indexCar].brakeUpgrade[i].isNew)
            {
                isBuyed = ObscuredPrefs.GetBool(ConvertIdToGPId.ToIdGP(indexCar) + "IsBuyedElementBrake" + i);
                if (isBuyed == false)
                {
                    isOneNew = true;
                    break;
                }
            }
        }
        return isOneNew;
    }

    public bool ExistNewNitro(int indexCar)
    {
        bool isOneNew = false;
        bool isBuyed = false;
        int lenghtArr = SetCarInfo.obj.cars[indexCar].n20Upgrade.Length;
        for (int i = 0; i < lenghtArr; i++)
        {
            if (SetCarInfo.obj.cars[indexCar].n20Upgrade[i].isNew)
            {
                isBuyed = ObscuredPrefs.GetBool(ConvertIdToGPId.ToIdGP(indexCar) + "IsBuyedElementN2O" + i);
                if (isBuyed == false)
                {
                    isOneNew = true;
                    break;
                }
            }
        }
        return isOneNew;
    }

    public bool ExistNewWHeel(int indexCar)
    {
        bool isOneNew = false;
        bool isBuyed = false;
        int lenghtArr = SetCarInfo.obj.cars[indexCar].whellUpgrade.Length;
        for (int i = 0; i < lenghtArr; i++)
        {
            if (SetCarInfo.obj.cars[indexCar].whellUpgrade[i].isNew)
            {
                isBuyed = ObscuredPrefs.GetBool(ConvertIdToGPId.ToIdGP(indexCar) + "IsBuyedElementWheel" + i);
                if (isBuyed == false)
                {
                    isOneNew = true;
                    break;
                }
            }
        }
        return isOneNew;
    }

    /// <summary>
    /// Tuning is grouped by type, and the key includes the group's name. For example, id 3, a group
    /// named A and slot 0 read "3IsBuyedElementTuningA0".
    /// </summary>
    public bool ExistNewTunningAtType(int type, int indexCar)
    {
        bool isOneNew = false;
        bool isBuyed = false;
        int lenghtArrElementTuning = SetCarInfo.obj.cars[indexCar].tuningUpgradeArr[type].tuningInfoArr.Length;
        string nameElementTuning = SetCarInfo.obj.cars[indexCar].tuningUpgradeArr[type].name;
        for (int w = 0; w < lenghtArrElementTuning; w++)
        {
            if (SetCarInfo.obj.cars[indexCar].tuningUpgradeArr[type].tuningInfoArr[w].isNew)
            {
                isBuyed = ObscuredPrefs.GetBool(ConvertIdToGPId.ToIdGP(indexCar) + "IsBuyedElementTuning" + nameElementTuning + w);
                if (isBuyed == false)
                {
                    isOneNew = true;
                    break;
                }
            }
        }
        return isOneNew;
    }


    /// <summary>
    /// True when any tuning group of the car has a new, unbought entry.
    /// </summary>
    public bool ExistNewTunning(int indexCar)
    {
        bool isOneNew = false;
        int lenghtArr = SetCarInfo.obj.cars[indexCar].tuningUpgradeArr.Length;

        for (int i = 0; i < lenghtArr; i++)
        {
            if (ExistNewTunningAtType(i, indexCar))
            {
                isOneNew = true;
                break;
            }
        }
        return isOneNew;
    }
}
