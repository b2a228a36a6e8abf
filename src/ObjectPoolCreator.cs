using UnityEngine;

/// <summary>
/// A pool of objects kept as its children; an inactive child is free and setting it inactive
/// again hands it back.
/// </summary>
public class ObjectPoolCreator : MonoBehaviour
{
    /// <summary>
    /// Activates and returns the first free child, or null when every child is in use.
    /// </summary>
    public GameObject GetObjectFromThisPool()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (!transform.GetChild(i).gameObject.activeSelf)
            {
                transform.GetChild(i).gameObject.SetActive(true);
                return transform.GetChild(i).gameObject;
            }
        }

        return null;
    }
}
