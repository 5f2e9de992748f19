using UnityEngine;

/// <summary>
/// Keeps the drag race car start positions and menus reachable through the static obj.
/// </summary>
public class CarsPositionOnDragRace : MonoBehaviour {
	public Vector3[] carPositionOnStartRace;//позиция всех машин на стадии загрузке
	public static CarsPositionOnDragRace obj;

	public GameObject menuDragRace;
	public GameObject menuPLabels;
	public GameObject menuTime;

	// Use this for initialization
	void Start () 
	{
		// obj is set in Start, so other scripts must not read it during Awake.
		obj = this;
	}
}
