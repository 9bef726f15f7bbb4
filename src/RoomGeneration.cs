/*
 * Keeps a fixed number of tiles ahead of the player. Start spawns amnTilesOnScreen tiles, and
 * Update adds one at the front and destroys the oldest once the player has moved far enough.
 * activeTiles is kept in spawn order, so index 0 is always the oldest tile.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomGeneration : MonoBehaviour
{
    public GameObject[] tilePrefabs;
    public Transform playerTransform;

    public float spawnZ = 10.0f;
    public float tileLength = 10.0f;
    public int amnTilesOnScreen = 4;
    public int lastPrefabIndex;
    public float safeZone = 20;

    private List<GameObject> activeTiles;
    // Start is called before the first frame update
    void Start()
    {
        activeTiles = new List<GameObject>();
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;

        for (int i = 0; i < amnTilesOnScreen; i++)
        {
            SpawnTile();
        }
    }
    // Update is called once per frame
    void Update()
    {
        // With the defaults, spawnZ is 50 after four tiles, so the first swap comes once player x
        // exceeds 50 - 40 + 20 = 30. Each swap raises that threshold by tileLength.
        if(playerTransform.position.x - safeZone > (spawnZ - amnTilesOnScreen * tileLength))
        {
            SpawnTile();
            DeleteTile();
        } 
    }

    private void SpawnTile(int prefabIndex = -1)
    {
        GameObject GO;
                GO = Instantiate(tilePrefabs[0]);
        GO.transform.SetParent(transform);
        // Each tile gets a random height offset between -1.8 and 0.9 from this object's y.
        GO.transform.position = new Vector3(transform.position.x + spawnZ, transform.position.y + Random.Range(-1.8f, 0.9f), 5);
        spawnZ += tileLength;
        activeTiles.Add(GO);
    }

    private void DeleteTile()
    {
        Destroy(activeTiles[0]);
        activeTiles.RemoveAt(0);
    }

    private int RandomPrefabIndex()
    {
        if (tilePrefabs.Length <= 1)
            return 0;


        int randomIndex = lastPrefabIndex;
        while (randomIndex == lastPrefabIndex)
        {
            randomIndex = Random.Range(0, tilePrefabs.Length);
        }
        lastPrefabIndex = randomIndex;
        return randomIndex;
    }
}
