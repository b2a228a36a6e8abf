/*
 * Emits single particles, each with a random color from Colors, at a fixed rate for a limited
 * time. A coroutine calls Emit by hand to do this. Awake stops the attached ParticleSystem so that
 * only these manual emissions appear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatchParticleSystem : MonoBehaviour
{
    ParticleSystem particleSystem;
    public Color[] Colors;

    public int EmitPerSecond = 10;
    public float Speed = 1;
    public float Size = 10;
    public float MinLifetime = 0.2f;
    public float MaxLifetime = 0.2f;

    private void Awake()
    {
        particleSystem = GetComponent<ParticleSystem>();
        particleSystem.Stop();
    }

    public void StartCatchParticleSystem(float time)
    {
        // The duration is multiplied by Time.timeScale before it is compared with Time.time. For
        // example, a time of 2 with a timeScale of 0.5 ends emission after 1 unit of Time.time.
        StartCoroutine(EmittingCatchParticleSystem(time * Time.timeScale));
    }

    IEnumerator EmittingCatchParticleSystem(float time)
    {
        float endtime = Time.time + time;

        var main = particleSystem.main;
        main.startSpeed = Speed;
        main.startSize = Size;

        while (true)
        {
            var particle = new ParticleSystem.EmitParams();
            particle.startColor = Colors[Random.Range(0, Colors.Length)];
            float lifetime = Random.Range(MinLifetime, MaxLifetime);
            // Dividing by Speed shortens the lifetime as speed rises. For example, a lifetime of
            // 0.2 with a Speed of 2 becomes 0.1.
            particle.startLifetime = lifetime / Speed;

            particleSystem.Emit(particle, 1);

            // The time check comes after the emit, so at least one particle appears even for a
            // duration of zero. The wait between particles is 1/EmitPerSecond, which is 0.1 s at
            // the default of 10.
            if (Time.time > endtime)
            {
                break;
            }
            yield return new WaitForSeconds(1 / (float)EmitPerSecond);
        }
    }
}
