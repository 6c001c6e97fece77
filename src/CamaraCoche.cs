/*
 * Chases objectToFollow with the same eased look-and-move steps as the other follow cameras, but
 * from FixedUpdate, so it advances once per physics step instead of once per rendered frame.
 */
using UnityEngine;

public class CamaraCoche : MonoBehaviour
{
    public float followSpeed = 3f;
    public float lookSpeed = 10f;

    public Transform objectToFollow;
    public Vector3 offset;

      
    public void Update()
    {
        
    }

    public void LookAtTarget()
    {
   

        Quaternion _LookDirection = Quaternion.LookRotation(objectToFollow.position - transform.position, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, _LookDirection, lookSpeed * Time.deltaTime);

    }
    
    public void MoveToTarget()
    {

        // The offset uses the target's forward, right and up axes, so a negative offset.z keeps
        // the camera behind the target whichever way it faces.
        Vector3 _TargetPos = objectToFollow.position + objectToFollow.forward * offset.z + objectToFollow.right * offset.x + objectToFollow.up * offset.y;
        transform.position = Vector3.Lerp(transform.position, _TargetPos, followSpeed * Time.deltaTime);
    }


    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step. With a 0.02 s step and
    /// followSpeed 3, the camera covers 6% of the remaining distance per step.
    /// </summary>
    void FixedUpdate()
    {
        LookAtTarget();
        MoveToTarget();
    }
}
