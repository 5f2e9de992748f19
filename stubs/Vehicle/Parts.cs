// Stand-ins for the vehicle physics package's parts that the game only switches on and off:
// Arcader (arcade handling), DashBoard, FogLight and BlobShadowController.
using UnityEngine;

public class Arcader : MonoBehaviour
{
}

public class DashBoard : MonoBehaviour
{
}

public class FogLight : MonoBehaviour
{
}

public class BlobShadowController : MonoBehaviour
{
}
