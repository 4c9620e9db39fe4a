using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Plays the game's sounds, each clip loaded by name from Sound/.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager Instance;
        private AudioSource audioSource;

        void Awake()
        {
            Instance = this;
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        public void PlayTone(string toneName)
        {
            AudioClip clip = Resources.Load("Sound/" + toneName, typeof(AudioClip)) as AudioClip;
            if (clip != null)
            {
                audioSource.PlayOneShot(clip);
            }
        }
    }
}
