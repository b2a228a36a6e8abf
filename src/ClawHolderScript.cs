/*
 * Forwards a close-claw request to the ClawScript on its first child, after printing 9999.
 */
using UnityEngine;

public class ClawHolderScript : MonoBehaviour
{
    GAMEMANAGER GAMEMANAGER;

    private void Awake()
    {
        GAMEMANAGER = FindObjectOfType<GAMEMANAGER>();
    }

    public void CloseClaw()
    {
        print(9999);
        transform.GetChild(0).GetComponent<ClawScript>().CloseClaw();
    }
}
