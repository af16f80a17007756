/*
 * Plays the clips in songs in order on this object's AudioSource, starts the next one whenever
 * playback stops, and wraps to the first after the last.
 */
using UnityEngine;

public class AudioCycler : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] songs;
    private int currentSongIndex;

    private void Start()
    {
        // Replaces any inspector-assigned source with the one on this object.
        audioSource = gameObject.GetComponent<AudioSource>();
        PlayNextSong();
    }

    private void Update()
    {
        // Move on to the next song when the current one has finished
        if (songs.Length > 0 && !audioSource.isPlaying)
        {
            PlayNextSong();
        }
    }

    private void PlayNextSong()
    {
        if (songs.Length == 0)
        {
            Debug.LogWarning("No songs in the list.");
            return;
        }

        audioSource.clip = songs[currentSongIndex];
        audioSource.Play();

        // The index advances after playing, so it names the next clip; with 3 songs the order is
        // 0, 1, 2, 0.
        currentSongIndex = (currentSongIndex + 1) % songs.Length;
    }
}
