/*
 * Handles a tap on a spawned cube. While the round timer is nonzero, a tap adds one to the counter
 * for the cube's kind and asks the spawner for the next cube. A black cube does not wait for a
 * tap: it replaces and removes itself after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClickCubes : MonoBehaviour
{
    private RandomCube MObject;

    public GameObject MCamera;

    public bool MedCube;
    public bool SilverCube;
    public bool GoldCube;
    public bool BlackCube;

    // Start is called before the first frame update
    void Start()
    {
        MCamera = GameObject.Find("Main Camera");
        MObject = GameObject.Find("GameObjectSpawn").GetComponent<RandomCube>();
        if (BlackCube == true)
        {
            StartCoroutine(DeleteCube());
        }
    }

    /// <summary>
    /// After the timer reaches zero, taps are ignored and the cube stays on screen.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        if (MObject.TimeGameCheck != 0)
        {
            MObject.SpawnTile();
            if (MedCube == true)
            {
                MObject.IntCube[0]++;
            }
            if(SilverCube == true)
            {
                MObject.IntCube[1]++;
            }
            if(GoldCube == true)
            {
                MObject.IntCube[2]++;
            }
            if(BlackCube == true)
            {
                MObject.IntCube[3]++;
            }           
            Destroy(gameObject);
        }
    }

    IEnumerator DeleteCube()
    {
        yield return new WaitForSeconds(0.5f);
        MObject.SpawnTile();
        Destroy(this.gameObject);
    }
}
