using UnityEngine;

/// <summary>
/// The police car's siren. ToggleSiren switches it: while on, the lights flash in turn and the siren
/// plays; when off, the lights are off and the siren stops.
/// </summary>
public class PoliceLights : MonoBehaviour
{
    public Light[] lights;
    public float flashTime = 0.25f;
    bool sirenOn;

    public void ToggleSiren()
    {
        sirenOn = !sirenOn;
        if (sirenOn)
        {
            audio.Play();
        }
        else
        {
            audio.Stop();
            foreach (Light l in lights)
            {
                l.enabled = false;
            }
        }
    }

    void Update()
    {
        if (sirenOn)
        {
            int lit = (int)(Time.time / flashTime) % lights.Length;
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].enabled = i == lit;
            }
        }
    }
}
