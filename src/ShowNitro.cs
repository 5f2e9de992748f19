using UnityEngine;

/// <summary>
/// Shows its nitro effects while the nitro button is held.
/// </summary>
public class ShowNitro : MonoBehaviour
{
	public GameObject[] nitroEffects;

	void Update()
	{
		bool show = N2OIncementSpeed.isPressedBtn;
		for (int i = 0; i < nitroEffects.Length; i++)
		{
			if (nitroEffects[i].activeSelf != show)
			{
				nitroEffects[i].SetActive(show);
			}
		}
	}
}
