using UnityEngine;

public class ActivateMenuNoManuTuning : MonoBehaviour 
{
    [HideInInspector]
    public IdElementForTuning idElementTuning;                         //id tuning elements
    public GameObject currentMenu;
    public GameObject menuNoManyTuning;

	void OnClick () 
    {
        // Needs a SetInfoNoManyTuning component on the notice object; set the id before activating
        // it.
        SetInfoNoManyTuning ScriptMenuNoManyTuning = menuNoManyTuning.GetComponent<SetInfoNoManyTuning>();
        ScriptMenuNoManyTuning.idElement = idElementTuning.idElement;       //set id tuning elements 
        currentMenu.SetActive(false);                                       //close current menu
        // Shown in place of the buy menu when the player lacks money for the part.
        menuNoManyTuning.SetActive(true);       	                        //open caution no many menu
	}

}
