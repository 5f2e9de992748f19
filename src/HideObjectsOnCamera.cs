/*
 * Hides every listed object while this component is enabled and shows them all again when it is
 * disabled, so toggling the component toggles their visibility.
 */
using UnityEngine;

public class HideObjectsOnCamera : MonoBehaviour {

	public GameObject[] оbjectsForChangeView;

    private void OnEnable()
    {
        for (int i = 0, n = оbjectsForChangeView.Length; i < n; ++i)
        {
            оbjectsForChangeView[i].SetActive(false);
        }
    }

    private void OnDisable()
    {
        for (int i = 0, n = оbjectsForChangeView.Length; i < n; ++i)
        {
            оbjectsForChangeView[i].SetActive(true);
        }
    }

}
