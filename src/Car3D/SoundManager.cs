/*
 * Plays the colour-change clip. PlayChangeColor assigns the clip and starts it 0.3 s later through
 * Invoke, which finds Play by its name.
 */
using UnityEngine;

namespace Car3D
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager instance;
        public AudioSource audioSource;
        
        public AudioClip transColor;
        private void Awake()
        {
            instance = this;
        }

        public void PlayChangeColor()
        {
            audioSource.clip = transColor;
            Invoke("Play", .3f);
        }

        void Play()
        {
            audioSource.Play();
        }
    }
}
