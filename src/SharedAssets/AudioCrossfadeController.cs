using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Crossfades to whichever listed object becomes active, pairing gameObjects[i] with
/// audioSources[i].
/// </summary>
public class AudioCrossfadeController : MonoBehaviour
{
    public List<GameObject> gameObjects; // List of game objects.
    public List<AudioSource> audioSources; // List of audio sources.
    public float crossfadeDuration = 1f; // Duration of the crossfade.

    private int currentIndex; // Index of the currently active game object / audio source.
    private bool isCrossfading;

    private void Start()
    {
        // Check if the number of game objects and audio sources match.
        if (gameObjects.Count != audioSources.Count)
        {
            Debug.LogError("Number of game objects must match number of audio sources.");
            return;
        }

        // Start with the first audio source muted.
        for (int i = 1; i < audioSources.Count; i++)
        {
            audioSources[i].volume = 0f;
            audioSources[i].Stop();
        }
    }

    private void Update()
    {
        // Check if any of the game objects become active.
        for (int i = 0; i < gameObjects.Count; i++)
        {
            // Only the lowest active index other than the current one is picked. isCrossfading
            // holds off new fades until this one ends.
            if (gameObjects[i].activeInHierarchy && i != currentIndex && !isCrossfading)
            {
                // Start crossfading to the newly activated game object.
                StartCoroutine(CrossfadeCoroutine(i));
                break;
            }
        }
    }

    private System.Collections.IEnumerator CrossfadeCoroutine(int newIndex)
    {
        isCrossfading = true;

        AudioSource currentAudio = audioSources[currentIndex];
        AudioSource newAudio = audioSources[newIndex];

        float startTime = Time.time;
        float startVolumeCurrent = currentAudio.volume;
        float startVolumeNew = newAudio.volume;
        newAudio.Play();

        while (Time.time < startTime + crossfadeDuration)
        {
            // With a duration of 1, 0.25 s in gives t = 0.25. The loop exits before t reaches 1.
            float t = (Time.time - startTime) / crossfadeDuration;
            currentAudio.volume = Mathf.Lerp(startVolumeCurrent, 0f, t);
            newAudio.volume = Mathf.Lerp(startVolumeNew, 1f, t);
            yield return null;
        }

        // Stop the audio source of the previous game object.
        currentAudio.Stop();
        // The stopped source gets its pre-fade volume back, which becomes its start volume if
        // faded in later.
        currentAudio.volume = startVolumeCurrent;
        // Set exactly, since the loop stops before the lerp reaches 1.
        newAudio.volume = 1f;
        currentIndex = newIndex;
        isCrossfading = false;
    }
}
