/*
 * Drives a child particle system for a car body: it is found in the editor or on Awake and
 * stopped, then Init tints and starts it, and SetAlpha fades its start colour.
 */
using UnityEngine;

public class BodyworkParticles : MonoBehaviour
{
    public ParticleSystem particles;
    public SettingParticles_SO settingParticles_SO;

    private void Reset()
    {
        particles = GetComponentInChildren<ParticleSystem>();
        if (particles == null)
            Debug.LogError("BodyWorkParticles: Cant find particle system in childs of Object " + this.name);
    }

    private void Awake()
    {
        if (particles == null)
            particles = GetComponentInChildren<ParticleSystem>();

        // Stopped here so nothing emits until Init sets a colour and calls Play.
        particles.Stop();
    }

    public void Init(Color color)
    {
        ParticleSystem.MainModule mainCarDust = particles.main;
        mainCarDust.startColor = new ParticleSystem.MinMaxGradient(color);
 
        particles.Play();
    }

    public void SetAlpha(float alpha)
    {
        ParticleSystem.MainModule main = particles.main;
        Color color = main.startColor.color;
        color.a = alpha;
        main.startColor = new ParticleSystem.MinMaxGradient(color);
    }
}
