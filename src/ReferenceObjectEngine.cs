/*
 * Exposes the engine buy, list and not-enough-points panels through the static obj set in Awake.
 */
using UnityEngine;

public class ReferenceObjectEngine : MonoBehaviour
{
    public static ReferenceObjectEngine obj;

    public GameObject menuPBuy;
    public GameObject menuPEngine;
    public GameObject menuNoMany;

    void Awake()
    {
        obj = this;
    }
}
