using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

//при нажатии и отжатии нитро ставится/убирается флаг из Input
public class N2OIncementSpeed : MonoBehaviour
{
	/// <summary>
	/// Last instance to wake is kept as the shared reference.
	/// </summary>
	public static N2OIncementSpeed obj;
	private void Awake ()
	{
		obj = this;
		// Clears the throttle flag so a press held from a previous screen does not carry over.
		MobileCarController.throttlengui = false;
	}

	void OnEnable ()
	{
		MobileCarController.throttlengui = false;
	}

	// если нажали на кнопку нитро то устанавливаем в true  isPressedBtn и ставим флаг MobileCarController.throttlengui = true
	//иначе выключаем флаги; в обоих случаях помечаем, что нужно обновить id касания
	public void OnPress (bool isPressed)
	{
		if (isPressed) {
			MobileCarController.throttlengui = true;
			isPressedBtn = true;
		}
		else {
			MobileCarController.throttlengui = false;
			isPressedBtn = false;
		}
		// Set on both press and release so the touch id is refreshed either way.
		DisplayTouchId.needUpdateId = true;
	}

	void OnDisable ()
	{
		// Disabling while held gets no release event, so the flags are cleared here.
		MobileCarController.throttlengui = false;
		isPressedBtn = false;
	}

	public static bool isPressedBtn;
	public ShowNitro[] showNitroScript;
}
