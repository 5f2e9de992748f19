/*
 * Every frame resizes the sprite and its box collider by world distance from pos: 180 at distance
 * 0, down to 128 at distance 1 or more, so 0.5 gives 154.
 */
using UnityEngine;

public class RedimensionSprite : MonoBehaviour
{
    public BoxCollider boxColider;
    public Vector3 pos = new Vector3(0, 0, 0);

    void LateUpdate()
    {
        UISprite uiSprite = GetComponent<UISprite>();
        float distance = Vector3.Distance(pos, uiSprite.transform.position);

        float size = Mathf.Lerp(180f, 128f, 1 * distance);
        uiSprite.width = (int)size;
        uiSprite.height = (int)size;
        boxColider.size = new Vector3((int)size, (int)size, 0);
    }
}
