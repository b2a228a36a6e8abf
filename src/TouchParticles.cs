/*
 * Keeps a particle system under the mouse pointer, 90 units in front of the main camera, playing
 * it when the left button is pressed and stopping it on release.
 */
using UnityEngine;

public class TouchParticles : MonoBehaviour
{
    public ParticleSystem ParticleSystem;

    private void Awake()
    {
        ParticleSystem.Stop();
    }

    // Update is called once per frame
    private void Update()
    {
        var pos = Input.mousePosition;
        pos.z = 90f;
        pos = Camera.main.ScreenToWorldPoint(pos);
        ParticleSystem.transform.position = pos;
        if (Input.GetMouseButtonDown(0))
            ParticleSystem.Play();
        else if (Input.GetMouseButtonUp(0)) ParticleSystem.Stop();
    }
}
