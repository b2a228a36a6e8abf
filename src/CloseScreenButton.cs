/*
 * Hides the button's parent object, which closes the screen the button sits in.
 */
using UnityEngine;

public class CloseScreenButton : MonoBehaviour
{
    public void CloseScreen()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
