/*
 * Button click handler that refreshes current data by calling GetCurrentData.GetCurrentDataNow.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine.UI;


public class UpdateGameStructOnClick : MonoBehaviour
{
    public void OnClick()
    {
        GetCurrentData.GetCurrentDataNow();
    }

}

public class UpdatePrefsStruct : MonoBehaviour
{
    public void OnClick()
    {
        
    }
}
