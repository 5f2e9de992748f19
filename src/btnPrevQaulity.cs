/*
 * Previous-quality button: from level 1 or above, it updates the button states and asks
 * ChangeQuality to step down.
 */
using UnityEngine;

public class btnPrevQaulity : MonoBehaviour {

	public ChangeQuality changeQuality;
	private int idCurrentQuality;

	void OnClick(){
		idCurrentQuality = QualitySettings.GetQualityLevel ();
		// At level 0 a click does nothing; reaching 0 disables Prev.
		if (idCurrentQuality >= 1) {
			idCurrentQuality--;
			if (idCurrentQuality == 0) {
				changeQuality.changeStateBtnPrev.ChangeState (false);
			}
			if (changeQuality.changeStateBtnNext.btn.isEnabled == false) {
				changeQuality.changeStateBtnNext.ChangeState (true);
			}
			changeQuality.SetQuality (false);
		}

	}
}
