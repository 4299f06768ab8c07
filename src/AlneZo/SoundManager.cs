/*
 * The static IsOneTimeSound flag decides which copy becomes Instance, while PlaySound works on any
 * copy through the AudioSource on its own object.
 */
using UnityEngine;

namespace AlneZo
{
    /// <summary>
    /// Plays the game's sounds through the AudioSource beside it; the first copy lives across
    /// scenes.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;

        public AudioClip buttonSound;
        public AudioClip ParticleSound;

        void Awake()
        {
            // Later copies find the flag already set and stay ordinary scene-bound objects,
            // leaving Instance unchanged.
            if (!PlayerManagment.IsOneTimeSound)
            {
                PlayerManagment.IsOneTimeSound = true;

                Instance = this;

                DontDestroyOnLoad(gameObject);
            }
        }

        public void PlaySound(AudioClip clip, bool isOneShot, float volume = 1f)
        {
            AudioSource source = GetComponent<AudioSource>();
            // A one-shot plays over whatever the source is already playing; otherwise the clip and
            // volume are replaced and playback restarts.
            if (isOneShot)
            {
                source.PlayOneShot(clip, volume);
            }
            else
            {
                source.clip = clip;
                source.volume = volume;
                source.Play();
            }
        }
    }
}
