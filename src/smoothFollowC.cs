/*
 * Places this object behind target after all Update calls each frame. It eases its yaw toward the
 * target's and its height toward the target's height plus height, holds a fixed distance, then
 * aims at the target. It does nothing while target is unassigned.
 */
using UnityEngine;

public class smoothFollowC : MonoBehaviour
{
    private void LateUpdate()
    {
        if (!this.target)
        {
            return;
        }
        float wantedRotationAngle = this.target.eulerAngles.y;
        float wantedHeight = this.target.position.y + this.height;
        float currentRotationAngle = base.transform.eulerAngles.y;
        float currentHeight = base.transform.position.y;
        // The Lerp factors are damping × deltaTime. With heightDamping 100 at 60 fps the factor is
        // about 1.67, which Lerp clamps to 1, so height snaps. rotationDamping 5 closes about 8%
        // of the yaw gap per frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
        base.transform.position = this.target.position;
        base.transform.position -= rotation * Vector3.forward * this.distance;
        Vector3 position = base.transform.position;
        position.y = currentHeight;
        base.transform.position = position;
        base.transform.LookAt(this.target);
    }

    public Transform target;

    public float distance = 6f;

    public float height = 3f;

    public float heightDamping = 100f;

    public float rotationDamping = 5f;
}
