using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Update looks up YO every frame but does nothing with it.
/// </summary>
public class mirarANene : MonoBehaviour
{
    public void Update()
    {
        if (GameObject.Find("YO") != null)
        {
        }
    }
}
