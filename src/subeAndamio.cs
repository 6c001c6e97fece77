/*
 * Each frame, once YO stands at andamioArriba's position, destroys andamioArriba and clears
 * isKinematic on YO's Rigidbody so physics moves it again. Vector3 equality allows only a tiny
 * tolerance, so YO must be placed at that point exactly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class subeAndamio : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        if (GameObject.Find("YO") != null && GameObject.Find("andamioArriba") != null && GameObject.Find("YO").transform.position == GameObject.Find("andamioArriba").transform.position)
        {
            Destroy(GameObject.Find("andamioArriba"));
            GameObject.Find("YO").GetComponent<Rigidbody>().isKinematic = false;
        }
    }
}
