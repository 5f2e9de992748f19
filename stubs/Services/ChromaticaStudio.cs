// Stand-in for the Chromatica colour grading effect: holds the lookup texture set on it; nothing is rendered.
using UnityEngine;

public class ChromaticaStudio : MonoBehaviour
{
    public Texture LookupTexture;
}
