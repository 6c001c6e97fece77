/*
 * Keeps a camera trailing objectToFollow at a local offset and turning toward it, both eased by
 * Lerp each frame. Update aims first, then moves, so each frame's rotation uses the position
 * reached on the previous frame.
 */
using UnityEngine;

public class CamaraPatinete : MonoBehaviour
{
    public float followSpeed = 10f;
    public float lookSpeed = 10f;

    public Transform objectToFollow;
    public Vector3 offset;


    public void LookAtTarget()
    {
   

        // LookRotation takes the direction from the camera to the target and keeps world up, so
        // the camera never rolls.
        Quaternion _LookDirection = Quaternion.LookRotation(objectToFollow.position - transform.position, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, _LookDirection, lookSpeed * Time.deltaTime);


    }
    
    public void MoveToTarget()
    {

        Vector3 _TargetPos = objectToFollow.position + objectToFollow.forward * offset.z + objectToFollow.right * offset.x + objectToFollow.up * offset.y;
        // followSpeed times deltaTime is the fraction of the gap closed this frame. At 30 fps with
        // speed 10, about a third of the gap is closed.
        transform.position = Vector3.Lerp(transform.position, _TargetPos, followSpeed * Time.deltaTime);
    }
    


    void Update()
    {
        LookAtTarget();
        MoveToTarget();
    }
}
