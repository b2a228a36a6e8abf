/*
 * Sets this object's SpriteRenderer sorting order, which controls draw layering.
 */
using UnityEngine;

public class InsideEggItemScript : MonoBehaviour
{
    public void SetSpriteOrder(int order)
    {
        GetComponent<SpriteRenderer>().sortingOrder = order;
    }
}
