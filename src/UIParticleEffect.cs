using UnityEngine;

/// <summary>
/// A particle effect on a UI: it plays the particle systems of its object (nothing is drawn, so the widget it
/// is layered against changes nothing).
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class UIParticleEffect : MonoBehaviour
{
    public void SetLayerWidget(UIWidget widget)
    {
    }

    public void Play()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Play(true);
        }
    }

    public void Stop(bool withChildren = true)
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Stop(withChildren);
        }
    }

    public void Clear()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Clear(true);
        }
    }
}
