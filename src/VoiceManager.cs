/*
 * Plays sound clips by index through this object's AudioSource, reachable through instance once
 * Awake has run; StopMain stops the source.
 */
using UnityEngine;

public class VoiceManager : MonoBehaviour
{
    public static VoiceManager instance;
    public AudioClip[] clips;
    private AudioSource source;

    private void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public void PlaySoundEffect(int clipIndex)
    {
        source.PlayOneShot(clips[clipIndex]);

    }
    public void StopMain()
    {
        source.Stop();
    }
}
