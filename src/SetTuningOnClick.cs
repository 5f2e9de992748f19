using UnityEngine;

public class SetTuningOnClick : MonoBehaviour
{


    void OnClick()
    {
        // Applies tuning to the current car through the shared ChangeCar instance.
        ChangeCar.obj.SetTuning();
    }
}
