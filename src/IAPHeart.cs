/*
 * Animates a heart that repeatedly pops up from its starting spot. After a random start delay it
 * grows, rises by Distance and shrinks away, then waits a random time and starts again. The loop
 * runs as a chain of coroutines that each start the next one. Disabling the object stops the
 * chain, and enabling it restarts the chain with a fresh delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IAPHeart : MonoBehaviour
{
    public float MoveSpeed = 0.1f;
    public float IncreaseSpeed = 0.1f;
    public float DecreaseSpeed = 0.1f;
    public float Distance = 2;

    public float MinimumStartTime = 1;
    public float MaximumStartTime = 10;

    public float MinimumWaitTime = 3;
    public float MaximumWaitTime = 6;

    private Vector3 StartPosition;

    void Awake()
    {
        // The home position is recorded once, and every pop starts from here.
        StartPosition = transform.localPosition;
    }

    void OnEnable()
    {
        transform.localScale = Vector3.zero;
        StartCoroutine(StartHeart(true));
    }

    IEnumerator StartHeart(bool start)
    {
        if (start)
        {
            yield return new WaitForSecondsRealtime(Random.Range(MinimumStartTime, MaximumStartTime));
        }

        // Skips the first pop if the object was deactivated during the wait.
        if (gameObject.activeSelf)
        {
            StartCoroutine(PoppingUp());
        }
    }

    IEnumerator PoppingUp()
    {
        transform.localScale = Vector3.zero;
        yield return new WaitForSecondsRealtime(0.2f);
        transform.localPosition = StartPosition;

        Vector3 GoTo = transform.localPosition + new Vector3(0, Distance, 0);
        bool Increasing = true;

        while (true)
        {
            if (Increasing)
            {
                transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(1, 1, 1), IncreaseSpeed);
                if (transform.localScale == new Vector3(1, 1, 1))
                {
                    Increasing = false;
                }
            }

            transform.localPosition = Vector3.MoveTowards(transform.localPosition, GoTo, MoveSpeed);
            // Shrinking begins once y is within 20 units of the target, and the pop ends when the
            // scale reaches zero even if the target has not been reached. With Distance below 20,
            // this holds from the first step, so growing and shrinking run together.
            if (transform.localPosition.y > GoTo.y - 20)
            {
                transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.zero, DecreaseSpeed);
                if (transform.localScale == Vector3.zero)
                {
                    break;
                }
            }

            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSecondsRealtime(Random.Range(MinimumWaitTime, MaximumWaitTime));

        // Each pop starts the next one, so the cycle runs until OnDisable stops it.
        StartCoroutine(PoppingUp());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
