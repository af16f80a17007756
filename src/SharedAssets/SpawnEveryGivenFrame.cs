/*
 * Instantiates PrefabToSpawn at this object's position and rotation once every SpawnIntervalFrames
 * frames.
 */
using UnityEngine;

public class SpawnEveryGivenFrame : MonoBehaviour
{
    public GameObject PrefabToSpawn;
    public int SpawnIntervalFrames = 60; // Number of frames between each spawn
    private int frameCount;

    void Update()
    {
        frameCount++;

        // With an interval of 60, spawns on frames 60, 120 and 180.
        if (frameCount % SpawnIntervalFrames == 0)
        {
            SpawnPrefabObject();
        }
    }

    void SpawnPrefabObject()
    {
        // Instantiate the prefab.
        Instantiate(PrefabToSpawn, transform.position, transform.rotation);
    }
}
