/*
 * Reads and writes car scores in ObscuredPrefs, and shows the current car's name and score in two
 * labels on enable.
 */
using UnityEngine;

public class ScoreCar{

	public static bool oldVersion = true;
	public static int GetTotalScoreCar(int idCar){
		int totalScoreCar = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("ScoreCar");
		return totalScoreCar;
	}
	/// <summary>
	/// Writes the plain "ScoreCar" key, which is separate from the per-car keys below.
	/// </summary>
	public static void SetTotalScoreCar(int idCar, int scoreCar){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("ScoreCar", scoreCar);

	}
	public static int GetScoreCar(int idCar){
		// Per-car scores use "ScoreCar" followed by the id, for example "ScoreCar3"; a car with
		// nothing saved reads as 0.
		int totalScoreCar = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("ScoreCar" + idCar);
		return totalScoreCar;
	}
	public static void SetScoreCar(int idCar, int scoreCar){
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("ScoreCar" + idCar, scoreCar);

	}
}

public class ShowScoreCar : MonoBehaviour {
	public UILabel lblCarName;
	public UILabel lblCarScore;
	private int idCurrentCar;
	private int indexCar;
	private int scoreCar;
	void OnEnable () {
		idCurrentCar = ChangeCar.obj.idCurrentCar;
		// The name is looked up by indexCar, while the score is looked up by idCurrentCar; both
		// values come from ChangeCar.
		indexCar = ChangeCar.obj.indexCar;
		lblCarName.text = SetCarInfo.obj.cars [indexCar].carName;
		scoreCar = ScoreCar.GetScoreCar(idCurrentCar);
		lblCarScore.text = Language.Get ("SCORE") + ": " + scoreCar.ToString ();
	}
}
