/*
 * Follows joystick input: full right rotates the stick -15° about z, and vertical input sets local
 * y to -2.25 + 0.75·vertical, from -3 at full down to -1.5 at full up.
 */
using UnityEngine;
using CnControls;

public class StickScript : MonoBehaviour
{
    private void Update()
    {
        var horizontal = CnInputManager.GetAxis("Horizontal");
        var vertical = CnInputManager.GetAxis("Vertical");

        transform.rotation = Quaternion.Euler(0, 0, -horizontal * 15);
        transform.localPosition = new Vector3(transform.localPosition.x, -2.25f - 0.75f * -vertical,
            transform.localPosition.z);
    }
}
