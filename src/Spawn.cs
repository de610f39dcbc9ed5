/*
 * Spawns a randomly chosen one of four prefabs at a fixed height and a random column every
 * SpawnTime seconds. Update drives it by comparing Time.time with the next due time. The spawner's
 * own transform moves to each spawn point.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {

    public GameObject prefab1;
    public GameObject prefab2;
    public GameObject prefab3;
    public GameObject prefab4;

    /// <summary>
    /// Starts at 0, so the first spawn happens on the first Update.
    /// </summary>
    private float nextSpawn;

    public float Height = 20f; 
    public float SpawnTime = 1.0f;
    public float RandomSpawnTime = 0.5f;
    public float LowTime = 0.2f;
    public float HighTime = 0.5f;

    private int whatToSpawn;


    void Start ()
    {

	}
	
	void Update ()
    {

        if (Time.time > nextSpawn)
        {

            // The integer overload excludes the upper bound, so this picks 1 to 4, one value per
            // prefab.
            whatToSpawn = UnityEngine.Random.Range(1, 5);
            Debug.Log(whatToSpawn);

            switch (whatToSpawn)
            {
                case 1:
                    // With ints, Random.Range(0, 4) gives an x of 0, 1, 2 or 3, and z stays 0.
                    var spawnPosition1 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = spawnPosition1;
                    Instantiate(prefab1, spawnPosition1, Quaternion.identity);
                    break;
                case 2:
                    var spawnPosition2 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = spawnPosition2;
                    Instantiate(prefab2, spawnPosition2, Quaternion.identity);
                    break;
                case 3:
                    var spawnPosition3 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = spawnPosition3;
                    Instantiate(prefab3, spawnPosition3, Quaternion.identity);
                    break;
                case 4:
                    var spawnPosition4 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = spawnPosition4;
                    Instantiate(prefab4, spawnPosition4, Quaternion.identity);
                    break;
            }

            // Time.time follows Time.timeScale. At a level speed of 2 the real-time gap between
            // spawns halves, and a paused game (scale 0) spawns nothing.
            nextSpawn = SpawnTime + Time.time;


        }
    }
}
