/*
 * Each frame shows the drivetrain's current speed, truncated to an integer.
 */
using UnityEngine;

public class ShowSpeed : MonoBehaviour 
{
	public UILabel label;

	void Start()
	{
		label = GetComponent<UILabel>();
	}

	void Update()
	{
		label.text = ((int)Drivetrain.obj.currentspeed).ToString();
	}
}
