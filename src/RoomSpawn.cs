/*
 * Keeps a fixed number of tile copies under this object. Start spawns amnTilesOnScreen tiles. When
 * the tagged Player moves far enough, Update spawns one tile and destroys the oldest, so the list
 * length stays the same.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomSpawn : MonoBehaviour
{
    public GameObject[] tilePrefabs;
    public Transform playerTransform;

    public float spawnZ = 10.0f;        //дальше будем спавнить
    public float tileLength = 10.0f;
    public int amnTilesOnScreen = 4;
    public float safeZone = 20.0f;
    public int lastPrefabIndex = 0;

    private List<GameObject> activeTiles;


    // Start is called before the first frame update
    void Start()
    {
        activeTiles = new List<GameObject>();
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        for (int i =0;i < amnTilesOnScreen;i++)
        {
            SpawnTile();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // spawnZ starts at 10, and four tiles of length 10 move it to 50. The check is then y − 20
        // > 50 − 40, which is true once y > 30. Each spawn adds 10 to spawnZ, so the next trigger
        // point moves up by 10.
        if (playerTransform.position.y - safeZone > spawnZ - amnTilesOnScreen * tileLength)
        {
            SpawnTile();
            DeleteTile();
        }
    }

    private void SpawnTile(int prefabIndex = -1)
    {
        GameObject go;
        go = Instantiate(tilePrefabs[0]);
        go.transform.SetParent(transform);
        go.transform.position = new Vector3(transform.position.x, transform.position.y + spawnZ, 5);
        spawnZ += tileLength;
        activeTiles.Add(go);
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
        while(randomIndex == lastPrefabIndex)
        {
            randomIndex = Random.Range(0, tilePrefabs.Length);
        }
        lastPrefabIndex = randomIndex;
        return randomIndex;
    }
}
