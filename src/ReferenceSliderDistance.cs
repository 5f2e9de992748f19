using UnityEngine;

public class ReferenceSliderDistance : MonoBehaviour
{
    public static ReferenceSliderDistance obj;

    /// <summary>
    /// Registers the instance and then hides its object, so obj stays reachable while it is
    /// inactive.
    /// </summary>
    void Awake()
    {
        obj = this;
        gameObject.SetActive(false);
    }
}
