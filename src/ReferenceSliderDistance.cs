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

    /// <summary>
    /// Shown while police are active: after the cars have moved, shows the nearest active police
    /// car, 1 at its lane's spawn distance, 0 at the player's car.
    /// </summary>
    void LateUpdate()
    {
        float nearest = 1f;
        foreach (ScriptPolice police in CreateSmartTraffic.obj.listActivePolice)
        {
            SmartAICar2_3 car = police.GetComponent<SmartAICar2_3>();
            float spawnDistance = EnvironmentSettings.obj.RoadLanes[car.EnvLaneNumSrc].spawnDistance;
            nearest = Mathf.Min(nearest, (car.transform.position - Player.carPosition).magnitude / spawnDistance);
        }
        GetComponent<UISlider>().value = nearest;
    }
}
