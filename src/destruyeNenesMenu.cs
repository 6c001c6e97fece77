/*
 * Destroys "nene0" to "nene10" under NENES, keeping only the index equal to g.characterSelected; a
 * value outside 0 to 10 removes all eleven.
 */
using UnityEngine;

public class destruyeNenesMenu : MonoBehaviour
{
    private void Start()
    {
        int characterSelected = g.characterSelected;
        for (int i = 0; i < 11; i++)
        {
            if (i != characterSelected)
            {
                Destroy(GameObject.Find("NENES/nene" + i));
            }
        }
    }
}
