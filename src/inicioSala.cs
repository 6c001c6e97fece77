/*
 * When the scene starts, destroys the active object named AyudaGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class inicioSala : MonoBehaviour
{
    void Start()
    {
        Destroy(GameObject.Find("AyudaGame"));
    }
}
