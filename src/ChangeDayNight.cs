/*
 * Keeps a toggle, a day label and a night label in step with the global "Day" flag. OnEnable loads
 * the flag and shows exactly one label. Each toggle change saves the flag and swaps which label is
 * shown.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
//смена дня ночи
public class ChangeDayNight : MonoBehaviour {
	public UIToggle toggle;
	public GameObject dayLabel;
	public GameObject nightLable;
		void OnEnable ()
	{
		//получаем значение после енета меню
		var isDay = ObscuredPrefs.GetBool ("Day");
		if (isDay) {
			nightLable.SetActive (false);
			dayLabel.SetActive (true);
		}
		else {
			nightLable.SetActive (true);
			dayLabel.SetActive (false);
		}

		toggle.value = isDay;
	}

	public void OnValueChange ()
	{

		ObscuredPrefs.SetBool ("Day", toggle.value); 
		if (toggle.value) {
			nightLable.SetActive (false);
			dayLabel.SetActive (true);
		}
		else {
			nightLable.SetActive (true);
			dayLabel.SetActive (false);
		}
	}
}
