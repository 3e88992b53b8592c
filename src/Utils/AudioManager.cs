/*
 * Plays each sound on a temporary GameObject carrying its own AudioSource, optionally parented to
 * an emitter so it follows that object, and destroys the object once the clip has run.
 */
using UnityEngine;

namespace Utils
{
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager instance;
        void Awake()
        {
            // Only the first instance becomes the shared one; later ones leave it unchanged.
            if (instance == null)
            {
                instance = this;
            }
        }

        public AudioSource Play(AudioClip clip, Transform emitter, float volume = 1.0f, float pitch = 1.0f)
        {
            return Play(clip, emitter.position, volume, pitch, emitter);
        }

        public AudioSource Play(AudioClip clip, Vector3 point, float volume = 1.0f, float pitch = 1.0f)
        {
            return Play(clip, point, volume, pitch, null);
        }

        AudioSource Play(AudioClip clip, Vector3 position, float volume, float pitch, Transform parent = null)
        {
            GameObject obj = new GameObject("Audio: " + clip.name);
            obj.transform.position = position;

            if(parent != null)
            {
                obj.transform.parent = parent;
            }

            AudioSource source = obj.AddComponent<AudioSource>();

            source.clip = clip;
            source.volume = volume;
            source.pitch = pitch;
            source.Play();

            // Playback length scales inversely with pitch: a 2 second clip at pitch 2 finishes
            // after 1 second.
            Destroy(obj, clip.length / pitch);

            return source;
        }
    }
}
