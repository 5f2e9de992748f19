/*
 * Recenters the world when the player strays too far from the origin. Awake stores the instance in
 * the static obj, and other code then calls UpdatePosition. If the player's distance passes the
 * threshold, it subtracts the player's horizontal offset from each listed transform, then
 * refreshes waypoints and the player. It also resets skidmarks, particles and wheel raycast flags
 * when the Skidmark preference is on.
 */
using UnityEngine;

public class FloatingOrigin : MonoBehaviour
{
    public static FloatingOrigin obj;
    public float threshold = 500.0f;
    public Transform[] objectsForMoving;
    public Vector3 targetBeforeFloating;
    void Awake()
    {
        obj = this;
    }

    public void UpdatePosition()
    {
        bool useSkidmark = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Skidmark");
        Vector3 cameraOffset = Player.myTransform.position;
        // For example, a player at (400, 10, 400) has a magnitude of about 566, which is over 500,
        // so the shift is (400, 0, 400). The check includes height, but the shift does not.
        if (cameraOffset.magnitude > threshold)
        {
            cameraOffset.y = 0;
            for (int i = 0; i < objectsForMoving.Length; i++)
            {
                objectsForMoving[i].transform.position -= cameraOffset;
            }
            
            // Waypoints and the player are updated only after every listed transform has moved.
            EnvironmentSettings.obj.UpdateWayPoints();
            Player.obj.UpdatePosition();
            if (useSkidmark)
            {
                Skidmarks.obj.RefreshPositionSkidmarks(cameraOffset);

                Axles axles = CreatePlayer.currentCar.GetComponent<Axles>();
                CarDynamics carDynamics = CreatePlayer.currentCar.GetComponent<CarDynamics>();
                for (int i = 0; i < carDynamics.physicMaterials.Length; i++)
                {
                    carDynamics.physicMaterials[i].particleEmiter.ClearParticles();
                }
                
                // All four wheels have their isUpdatedRaycast flag cleared after the shift.
                axles.frontAxle.leftWheel.isUpdatedRaycast = false;
                axles.frontAxle.rightWheel.isUpdatedRaycast = false;
                axles.rearAxle.leftWheel.isUpdatedRaycast = false;
                axles.rearAxle.rightWheel.isUpdatedRaycast = false;
            }
        }
    }
}
