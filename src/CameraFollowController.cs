/*
 * Trails a camera behind objectToFollow using an offset in the target's local axes. It rotates
 * toward the target and then slides toward the offset point, both as clamped Lerps scaled by frame
 * time.
 */
using UnityEngine;

public class CameraFollowController : MonoBehaviour
{
    public float followSpeed = 10f;
    public float lookSpeed = 10f;

    public Transform objectToFollow;
    public Vector3 offset;


    public void LookAtTarget()
    {
   

        // Aims along the vector from the camera to the target with world up, which keeps the
        // horizon level.
        Quaternion _LookDirection = Quaternion.LookRotation(objectToFollow.position - transform.position, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, _LookDirection, lookSpeed * Time.deltaTime);

    }
    
    public void MoveToTarget()
    {

        Vector3 _TargetPos = objectToFollow.position + objectToFollow.forward * offset.z + objectToFollow.right * offset.x + objectToFollow.up * offset.y;
        // Each frame closes followSpeed times deltaTime of the gap; at 10 and 60 fps that is about
        // 17%, so motion slows as the camera nears its point.
        transform.position = Vector3.Lerp(transform.position, _TargetPos, followSpeed * Time.deltaTime);
    }
    


    void Update()
    {
        LookAtTarget();
        MoveToTarget();
    }
}
