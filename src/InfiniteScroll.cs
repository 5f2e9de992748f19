/*
 * Holds only a position vector and a hidden linked list of sprites; this class defines no
 * behavior.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfiniteScroll : MonoBehaviour
{
    // position of elements
    public Vector3 pos = new Vector3(-1, 0, 0);

    [HideInInspector]
    public LinkedList<UISprite> spriteList;
}
