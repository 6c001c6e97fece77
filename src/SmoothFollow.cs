/*
 * Keeps this object behind and above target on every physics step. It eases its yaw and height
 * toward the target's and places itself at a distance that grows toward a cap. Awake sets the
 * starting values. FixedUpdate then reads target and the tilt of the object named "Prometeus" on
 * each step and writes this transform.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow : MonoBehaviour
{
    public virtual void Awake()
    {
        // rvelocidad is eased toward velocidad, so starting it at zero also starts the extra
        // distance from rvelocidad at zero.
        this.rvelocidad = 0f;
        this.distancia = 4.5f;
        this.deltaTarget = 1f;
    }

    public void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        float inclinacion = 0f;
        if (!this.target)
        {
            return;
        }
        // From 4.5, distancia climbs 0.1 per step until it reaches 5, so it settles after about
        // five steps; deltaTarget rises only if something lowers it below 1.
        if (this.distancia < 5f)
        {
            this.distancia += 0.1f;
        }
        if (this.deltaTarget < 1f)
        {
            this.deltaTarget += 0.02f;
        }
        // Closes a fifth of the gap each step: easing from 0 toward 10 gives 2, 3.6, 4.88 and so
        // on.
        this.rvelocidad += (this.velocidad - this.rvelocidad) / 5f;
        float wantedRotationAngle = this.target.eulerAngles.y;
        float wantedHeight = this.target.position.y + this.deltaTarget;
        float currentRotationAngle = base.transform.eulerAngles.y;
        float currentHeight = base.transform.position.y;
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.subStepsR * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.subStepsH * Time.deltaTime);
        Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
        base.transform.position = this.target.position;
        // rvelocidad/10 lengthens the offset, so an rvelocidad of 10 sets the object one extra
        // unit back.
        base.transform.position -= rotation * Vector3.forward * (this.distancia + this.rvelocidad / 10f);
        // eulerAngles.x comes back in 0 to 360, so a tilt of -10 reads as 350 and lands in the
        // else branch; below 90 the tilt is scaled by 1/200 and capped at 0.3, which is reached at
        // 60 degrees.
        inclinacion = Mathf.Abs(GameObject.Find("Prometeus").transform.eulerAngles.x);
        if (inclinacion < 90f)
        {
            inclinacion /= 200f;
            if (inclinacion > 0.3f)
            {
                inclinacion = 0.3f;
            }
        }
        else
        {
            inclinacion = 0f;
        }
        Vector3 position = base.transform.position;
        position.y = currentHeight + inclinacion;
        base.transform.position = position;
        base.transform.LookAt(this.target);
    }

    public Transform target;

    private float velocidad;

    private float distancia;

    private float deltaTarget;

    public float subStepsH;

    public float subStepsR;

    private float rvelocidad;
}
