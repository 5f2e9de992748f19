/*
 * Next-quality button: when below the top level, it updates both buttons' states and asks
 * ChangeQuality to step up.
 */
using UnityEngine;

public class btnNextQaulity : MonoBehaviour {

	public ChangeQuality changeQuality;
	private int idCurrentQuality;


	void OnClick(){
		idCurrentQuality = QualitySettings.GetQualityLevel ();
		if (changeQuality.idCurrentQuality < changeQuality.nrTotalQuality) {

			idCurrentQuality++;
			// ChangeQuality's coroutine sets both button states again after the step, using
			// nrTotalQuality - 1 as the top.
			if (idCurrentQuality == changeQuality.nrTotalQuality) {
				changeQuality.changeStateBtnNext.ChangeState (false);
			}
			if (changeQuality.changeStateBtnPrev.btn.isEnabled == false) {
				changeQuality.changeStateBtnPrev.ChangeState (true);
			}
			changeQuality.SetQuality (true);
		}
	}
}
