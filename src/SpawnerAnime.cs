/*
 * Endlessly spawns random BloxAnime prefabs at a random x on this object's height and depth. Start
 * spawns once, and each Spawn starts a coroutine that waits a random number of seconds and then
 * spawns again.
 */
using UnityEngine;
using System.Collections;

public class SpawnerAnime : MonoBehaviour
{

    public int randowmSecondsFrom;
    public int randowmSecondsTo;

    public int randowmXFrom;
    public int randowmXTo;

    public BloxAnime[] bloxAnime;

    void Start()
    {
        Spawn();
    }


    void Update()
    {

    }


    private IEnumerator WaitandSpawn(int seconds)
    {
        float activeEndTime = Time.timeSinceLevelLoad + seconds;
        while (Time.timeSinceLevelLoad < activeEndTime)
        {
            // Rechecks the elapsed level time once per frame.
            yield return 0;
        }
        Spawn();
    }


    void Spawn()
    {
        // The int Range excludes its upper bound, so indexes 0 to 8 are picked and bloxAnime needs
        // at least nine entries; randowmXTo and randowmSecondsTo are likewise never reached.
        int Index = Random.Range(0, 9);
        Instantiate(bloxAnime[Index], new Vector3(Random.Range(randowmXFrom, randowmXTo), transform.position.y, transform.position.z), transform.rotation);
        StartCoroutine(WaitandSpawn(Random.Range(randowmSecondsFrom, randowmSecondsTo)));

    }
}
