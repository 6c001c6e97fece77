/*
 * Each frame yaws this object toward the object named "YOESPERA" and zeroes pitch and roll so it
 * stays upright; while no active object has that name, it keeps its last rotation.
 */
using UnityEngine;

public class miraraYO : MonoBehaviour
{
    private void Update()
    {
        if (GameObject.Find("YOESPERA") != null)
        {
            base.transform.LookAt(GameObject.Find("YOESPERA").transform.position);
            Vector3 eulerAngles = base.transform.eulerAngles;
            eulerAngles.x = 0f;
            eulerAngles.z = 0f;
            base.transform.eulerAngles = eulerAngles;
        }
    }
}
