/*
 * Works as a third-person chase camera. Each frame it eases its yaw toward the target's heading
 * and its height toward a fixed height above the target. It then sets itself distance units behind
 * the target along that eased yaw and looks at the target.
 */
using UnityEngine;
 
public class CamaraPeaton : MonoBehaviour {
 
 
    public float distance = 6.0f;
    public float height = 3.0f;
    public float heightDamping = 100.0f;
    public float rotationDamping = 5.0f;
    public Transform target;
 
     void Update() {
     
        // With no target assigned, the camera stays where it is for this frame.
        if (!target)
            return;
 
        float wantedRotationAngle = target.eulerAngles.y; //hacia donde mira el pj
        float wantedHeight = target.position.y + height;

        
        float currentRotationAngle = transform.eulerAngles.y;

        float currentHeight = transform.position.y;



        // LerpAngle goes the short way round the 0/360 wrap. Easing from 350 toward 10 passes
        // through 0, not back through 180.
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // heightDamping times deltaTime is above 1 at any frame rate under 100 fps, and Mathf.Lerp
        // clamps, so the height then snaps to wantedHeight at once.
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
 
        Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
 
        transform.position = target.position;
        // Steps back from the target along the eased yaw only, so the target's pitch and roll
        // never tilt the camera.
        transform.position -= currentRotation * Vector3.forward * distance;
 
        Vector3 temp = transform.position;
        // The height is replaced after the backward step, so the horizontal distance stays at
        // distance whatever the height.
        temp.y = currentHeight;
        transform.position = temp;
     
        transform.LookAt (target);
    }
 
}
