/*
 * Moves a camera toward a point set relative to objectToFollow and turns it to face that object,
 * easing both every frame. Update calls LookAtTarget before MoveToTarget, so the aim is taken from
 * where the camera stood before this frame's move.
 */
using UnityEngine;

public class CamaraBicicleta : MonoBehaviour
{
    public float followSpeed = 10f;
    public float lookSpeed = 10f;

    public Transform objectToFollow;
    public Vector3 offset;


    public void LookAtTarget()
    {
   

        Quaternion _LookDirection = Quaternion.LookRotation(objectToFollow.position - transform.position, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, _LookDirection, lookSpeed * Time.deltaTime);

    }
    
    public void MoveToTarget()
    {

        // The offset is measured along the target's own axes. With offset (0, 2, -5) the point
        // sits 5 units behind the target and 2 above it, and it swings round when the target
        // turns.
        Vector3 _TargetPos = objectToFollow.position + objectToFollow.forward * offset.z + objectToFollow.right * offset.x + objectToFollow.up * offset.y;
        // Lerp clamps t to 0..1. With followSpeed 10 at 60 fps, t is about 0.17, so the camera
        // closes roughly a sixth of the remaining gap each frame.
        transform.position = Vector3.Lerp(transform.position, _TargetPos, followSpeed * Time.deltaTime);
    }
    


    void Update()
    {
        LookAtTarget();
        MoveToTarget();
    }
}
