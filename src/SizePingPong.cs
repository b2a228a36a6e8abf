/*
 * Pulses an object's uniform scale between 1 and IncreasementSize, moving at most Speed per
 * physics step toward the current target and reversing once the target is reached exactly.
 */
using UnityEngine;

public class SizePingPong : MonoBehaviour
{
    private bool GoingUp = true;
    public float Speed = 0.10f;
    public float IncreasementSize = 2f;

    private void FixedUpdate()
    {
        if (GoingUp)
        {
            var desiredScale = new Vector3(IncreasementSize, IncreasementSize, IncreasementSize);
            // MoveTowards limits the vector distance, so growing from 1 to 2 (distance about 1.73)
            // at Speed 0.1 takes 18 steps and lands exactly on the target.
            transform.localScale = Vector3.MoveTowards(transform.localScale, desiredScale, Speed);
            if (transform.localScale == desiredScale)
            {
                GoingUp = false;
            }
        }
        else
        {
            var desiredScale = new Vector3(1f, 1f, 1f);
            transform.localScale = Vector3.MoveTowards(transform.localScale, desiredScale, Speed);
            if (transform.localScale == desiredScale)
            {
                GoingUp = true;
            }
        }
    }
}
