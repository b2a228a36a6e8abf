/*
 * Sets a public flag once Start has run, marking the object as having been active.
 */
using UnityEngine;

public class HasBeenEnabledBeforeScript : MonoBehaviour
{
    public bool HasBeenEnabled;

    void Start()
    {
        HasBeenEnabled = true;
    }
}
