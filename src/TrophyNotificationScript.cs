/*
 * Each time the object is enabled, the trophy grows from zero to 1.2 scale, shrinks back to 1,
 * waits four real-time seconds and then disables the object, so enabling it again replays the
 * whole sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrophyNotificationScript : MonoBehaviour
{
    public Transform Trophy;
    public ParticleSystem ParticleSystem;
    public Vector2 ConfettiVelocity;
    public Color[] ConfettiColors;
    public float IncreasementSpeed = 0.1f;

    public int ConfettiAmount = 20;

    private void OnEnable()
    {
        Trophy.localScale = Vector3.zero;
        StartCoroutine(ShowingTrophy());
    }

    private IEnumerator ShowingTrophy()
    {
        var GoTo = new Vector3(1.2f, 1.2f, 1.2f);
        while (true)
        {
            // MoveTowards limits the vector distance, so at the default 0.1 per physics step,
            // growing to 1.2 takes 21 steps and settling to 1 takes 4 more.
            Trophy.localScale = Vector3.MoveTowards(Trophy.localScale, GoTo, IncreasementSpeed);
            if (Trophy.localScale == GoTo)
                break;
            yield return new WaitForFixedUpdate();
        }

        GoTo = new Vector3(1, 1, 1);
        while (true)
        {
            Trophy.localScale = Vector3.MoveTowards(Trophy.localScale, GoTo, IncreasementSpeed);
            if (Trophy.localScale == GoTo)
                break;
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSecondsRealtime(4);

        gameObject.SetActive(false);
    }
}
