/*
 * Stops the camera from sitting behind geometry that lies between a pivot, looked up by scene path
 * at start, and the camera. Update puts the camera back at its starting local position and
 * linecasts from the pivot to it. LateUpdate then moves the camera to just above the hit point if
 * the line was blocked. When that leaves the camera within 2 units of the pivot, it also lowers
 * another object by one unit. distParedPivot and hit carry the cast result from Update to
 * LateUpdate.
 */
using UnityEngine;

public class CameraCollision : MonoBehaviour {
     
    private Camera cam;
    private GameObject target;
    private RaycastHit hit;
    private float distParedPivot;
    private Vector3 newPosition;
    private Vector3 resetCamara;
    private Vector3 auxV3;
 
    void Start() {
 
        // This local position is the unblocked pose that every frame starts from.
        resetCamara = transform.localPosition;
         
        target = GameObject.Find("peaton/pivot");
   
    }
 
    void Update() {
         
        // Restoring before the cast makes each test use the unblocked position, not last frame's
        // pushed-in one.
        transform.localPosition = resetCamara;
     
        // 99 stands for no hit; LateUpdate reacts only to values under 90.
        distParedPivot = 99;
        if (Physics.Linecast(target.transform.position, transform.position, out hit)) {
            Debug.DrawLine(target.transform.position, transform.position, Color.red);
            Debug.DrawRay(hit.point, Vector3.up);
            distParedPivot = Mathf.Min(distParedPivot, hit.distance);
        }
        else {
            Debug.DrawLine(target.transform.position, transform.position, Color.green);
            distParedPivot = 99;
        }
       
    }
     
    void LateUpdate() {
     
     // This object is reset to its parent's origin every frame, so it stays lowered only on frames
     // where the close-camera case below fires again.
     GameObject.Find("peaton/NENE").transform.localPosition = new Vector3(0f, 0f, 0f) ; //reset hasta nuevo aviso
     


     
        if (distParedPivot < 90) {
            // The point is 0.5 above the hit, pulled toward the pivot by 0.0001 times deltaTime of
            // the hit-to-pivot vector. At 60 fps that is under two millionths of that vector.
            newPosition = hit.point + new Vector3(0, 0.5f, 0) - ((hit.point - target.transform.position) * 0.0001f * Time.deltaTime);
            transform.position = newPosition;

            if (Vector3.Distance(target.transform.position, transform.position) < 2) {

            GameObject.Find("peaton/NENE").transform.localPosition = new Vector3(0f, -1f, 0f) ;


            }

        }

    }
}
