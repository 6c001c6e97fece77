/*
 * Each frame turns this object to face the main camera around the vertical axis only, zeroing
 * pitch and roll so it stays upright; with no main camera it keeps its last rotation.
 */
using UnityEngine;

public class mirarA : MonoBehaviour
{
    private void Update()
    {
        if (Camera.main != null)
        {
            base.transform.LookAt(Camera.main.transform.position);
            Vector3 eulerAngles = base.transform.eulerAngles;
            eulerAngles.x = 0f;
            eulerAngles.z = 0f;
            base.transform.eulerAngles = eulerAngles;
        }
    }
}
