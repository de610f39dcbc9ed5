using UnityEngine;

/// <summary>
/// Drops one of four ball prefabs in a random column every SpawnTime seconds of game time.
/// </summary>
public class Spawn : MonoBehaviour {

    public GameObject prefab1;
    public GameObject prefab2;
    public GameObject prefab3;
    public GameObject prefab4;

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

        // Time.time is scaled, so spawns speed up with level speed and stop while paused.
        if (Time.time > nextSpawn)
        {

            // The integer Range excludes the maximum, so this gives 1 to 4, one per prefab.
            whatToSpawn = UnityEngine.Random.Range(1, 5);
            Debug.Log(whatToSpawn);

            switch (whatToSpawn)
            {
                case 1:
                    var createPrefab1 = prefab1;
                    // Integer x from 0 to 3 gives four columns. The spawner itself moves to each
                    // spawn point.
                    var transformplayer1 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = transformplayer1;
                    Instantiate(createPrefab1, transformplayer1, Quaternion.identity);
                    break;
                case 2:
                    var createPrefab2 = prefab2;
                    var transformplayer2 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = transformplayer2;
                    Instantiate(createPrefab2, transformplayer2, Quaternion.identity);
                    break;
                case 3:
                    var createPrefab3 = prefab3;
                    var transformplayer3 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = transformplayer3;
                    Instantiate(createPrefab3, transformplayer3, Quaternion.identity);
                    break;
                case 4:
                    var createPrefab4 = prefab4;
                    var transformplayer4 = new Vector3(Random.Range(0, 4), Height, 0);
                    transform.position = transformplayer4;
                    Instantiate(createPrefab4, transformplayer4, Quaternion.identity);
                    break;
            }

            // Counted from now, not from the last deadline, so a late frame pushes back later
            // spawns.
            nextSpawn = SpawnTime + Time.time;


        }
    }
}
