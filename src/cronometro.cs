using UnityEngine;
using TMPro;

/// <summary>
/// Start is empty, so this component has no effect on its own.
/// </summary>
[System.Serializable]
public class cronometro : MonoBehaviour
{
    // Start is called before the first frame update
    public virtual void Start() {
        
    }
}
