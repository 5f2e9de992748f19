/*
 * Each time this component is enabled, deactivates every object listed in objectForDisable, in
 * array order.
 */
using UnityEngine;

public class DisableButtonOnEnable : MonoBehaviour
{
    public GameObject[] objectForDisable;

    void OnEnable()
    {
        int len = objectForDisable.Length;

        for (int i = 0; i < len; i++)
        {
            objectForDisable[i].SetActive(false);
        }
    }
}
