/*
 * Plays a ParticleSystem, including child systems, at the effect speed.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleEffect : EffectBase
{
    ParticleSystem _particleSystem;

    protected override void SetComponent()
    {
        base.SetComponent();

        _particleSystem = GetComponent<ParticleSystem>();
    }

    protected override void Play()
    {
        if (null == _particleSystem)
            return;

        ParticleSystem.MainModule main = _particleSystem.main;

        main.simulationSpeed = _speed;
        _particleSystem.Play(true);

        // Non-looping systems end themselves through StopEffect after main.duration seconds;
        // looping ones run until stopped from outside.
        if( false == main.loop )
        {
            Invoke ("StopEffect", main.duration);
        }
    }
}
