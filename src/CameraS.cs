/*
 * Keeps the camera 1.5 units ahead of the target on x. On the first click it starts the Cube's
 * game: it enables the Cube, turns on physics, removes the play prompt and pushes the Cube along y
 * by its force. ButtonsEnd switches scenes and saves the Cube's timers.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class CameraS : MonoBehaviour
{
    public Transform target;

    public void ButtonsEnd(int index)
    {
        if (index == 0)//на главное меню
        {
            SceneManager.LoadScene(1);
        }
        if (index == 1)//на рестар игры
        {
            SceneManager.LoadScene(0);
        }
        target.GetComponent<Cube>().SaveStringTimer();
    }

    void LateUpdate()
    {
        if (target.GetComponent<Cube>().StartGame == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                target.GetComponent<Cube>().enabled = true;
                target.GetComponent<Cube>().GetComponent<Rigidbody2D>().simulated = true;
                target.GetComponent<Cube>().StartGame = true;
                Destroy(target.GetComponent<Cube>().TextPlay);
                target.GetComponent<Cube>().GetComponent<Rigidbody2D>().AddForce(new Vector2(0f,target.GetComponent<Cube>().force));
            }
        }
        // Once GameEnd is set, the camera stops following and stays where it was.
        if(target.GetComponent<Cube>().GameEnd == false)
        transform.position = new Vector3(target.position.x+1.5f, transform.position.y, transform.position.z);
    }
}
