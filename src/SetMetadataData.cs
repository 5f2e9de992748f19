/*
 * Each click switches the shared static metadataType between 0 and 1, then logs it.
 */
using UnityEngine;

public class SetMetadataData : MonoBehaviour
{
	public static int metadataType = 0;

	private void Start()
	{
	}

	private void OnClick()
	{
		if (metadataType != 0)
		{
			metadataType = 0;
		}
		else
		{
			metadataType++;
		}
		Debug.Log(metadataType);
	}
}
