/*
 * ChildByName returns the first transform with that name, the parent included, or null;
 * SetMaterial replaces one material slot.
 */
using System.Linq;
using UnityEngine;

public static class Extensions
{
    public static Transform ChildByName(this GameObject parent, string name)
    {
        return parent.GetComponentsInChildren<Transform>()
            .FirstOrDefault(r => r.name == name);
    }

    public static void SetMaterial (this MeshRenderer meshRenderer, Material m, int ID)
    {
        var mats = meshRenderer.materials;
        mats[ID] = m;
        meshRenderer.materials = mats;
    }
}
