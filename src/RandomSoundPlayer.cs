/*
 * Plays one clip chosen at random from audioClips through audioSource, setting the volume each
 * time so later changes to the field take effect.
 */
using UnityEngine;

public class RandomSoundPlayer : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] audioClips;
    public float volume=0.8f;
    
    public void PlaySound()
    {
        int randomClip = Random.Range(0, audioClips.Length);
        audioSource.clip = audioClips[randomClip];
        audioSource.volume = volume;
        audioSource.Play();
    }
}
