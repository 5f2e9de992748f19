using UnityEngine;

/// <summary>
/// Keeps a chase camera from going through walls by moving it to the first hit on the line from the
/// car to its rest position.
/// </summary>
public class CarCameraRaycast : MonoBehaviour
{
    private Vector3 directionRaycast;  // направление луча
    public  Transform carTransform;  // в эту переменую вставляем машинку
    public  LayerMask raycastLayer;   // слой для луча

    private float distanceRay = 0;      // длина луча
    
    private Vector3 lastPosition = Vector3.zero;

    void Start()
    {
        // The car comes from the spawned player, replacing any value set in the inspector.
        carTransform = CreatePlayer.currentCar.transform;
        lastPosition = transform.localPosition;
        Vector3 directionVectorCar = carTransform.position;
        directionVectorCar.y += 0.5f;
        directionRaycast = transform.position - directionVectorCar;  // направление луча
        // The ray length is fixed here at start, so it stays the rest distance to the car even if
        // that offset changes later.
        distanceRay = Vector3.Distance(transform.position, directionVectorCar);
    }

    void Update()
    {
        Raycast();
    }

    public void Raycast()
    {
        // The rest position is restored before casting so the ray always tests the full distance,
        // not the pulled-in position from the last frame.
        transform.localPosition = lastPosition;
        
        Vector3 directionVectorCar = carTransform.position;
        // The ray starts half a unit above the car origin.
        directionVectorCar.y += 0.5f;

        directionRaycast = transform.position - directionVectorCar;  // направление луча

        RaycastHit hit;

        if (Physics.Raycast(directionVectorCar, directionRaycast, out hit, distanceRay, raycastLayer))
        {

            Debug.DrawRay(directionVectorCar, directionRaycast, Color.blue);

            transform.position = hit.point;       //  позиция камеры равна позиции луча
            
        }
        else
        {
            Debug.DrawRay(directionVectorCar, directionRaycast, Color.white);
        }
    }
}
