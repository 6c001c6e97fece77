using UnityEngine;

/// <summary>
/// Turns on the Y axis only, toward YO, as miraraYO does toward YOESPERA.
/// </summary>
public class mirarANene : MonoBehaviour
{
    public void Update()
    {
        if (GameObject.Find("YO") != null)
        {
            base.transform.LookAt(GameObject.Find("YO").transform.position);
            Vector3 eulerAngles = base.transform.eulerAngles;
            eulerAngles.x = 0f;
            eulerAngles.z = 0f;
            base.transform.eulerAngles = eulerAngles;
        }
    }
}
