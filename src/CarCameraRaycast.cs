/*
 * Keeps a camera from passing through scenery behind the car. On each Update the camera returns to
 * its starting local position, and a ray is cast on raycastLayer from 0.5 above the car's origin
 * toward it; on a hit, the camera moves to the hit point.
 */
using UnityEngine;

public class CarCameraRaycast : MonoBehaviour
{
    private Vector3 directionRaycast;  // направление луча
    public  Transform carTransform;  // в эту переменую вставляем машинку
    public  LayerMask raycastLayer;   // слой для луча

    /// <summary>
    /// Fixed in Start as the starting distance from the ray origin to the camera.
    /// </summary>
    private float distanceRay = 0;      // длина луча
    
    private Vector3 lastPosition = Vector3.zero;

    void Start()
    {
        carTransform = CreatePlayer.currentCar.transform;
        lastPosition = transform.localPosition;
        Vector3 rayOrigin = carTransform.position;
        rayOrigin.y += 0.5f;
        directionRaycast = transform.position - rayOrigin;  // направление луча
        distanceRay = Vector3.Distance(transform.position, rayOrigin);
    }

    void Update()
    {
        Raycast();
    }

    public void Raycast()
    {
        // Resetting first measures the ray against the unobstructed spot, so the camera moves back
        // out once nothing blocks it.
        transform.localPosition = lastPosition;
        
        Vector3 rayOrigin = carTransform.position;
        rayOrigin.y += 0.5f;

        directionRaycast = transform.position - rayOrigin;  // направление луча

        RaycastHit hit;

        if (Physics.Raycast(rayOrigin, directionRaycast, out hit, distanceRay, raycastLayer))
        {

            Debug.DrawRay(rayOrigin, directionRaycast, Color.blue);

            transform.position = hit.point;       //  позиция камеры равна позиции луча
            
        }
        else
        {
            Debug.DrawRay(rayOrigin, directionRaycast, Color.white);
        }
    }
}
