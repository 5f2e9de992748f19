// Stand-in for Unity Standard Assets' DepthOfField image effect: only switched on and off; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class DepthOfField : MonoBehaviour
    {
    }
}
