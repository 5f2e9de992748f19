/*
 * Holds a texture array and exposes this instance statically once Start runs.
 */
using UnityEngine;

public class ChromaticaData : MonoBehaviour
{
    public static ChromaticaData obj;
    public Texture[] texture;

    void Start()
    {
        obj = this;
    }

}
