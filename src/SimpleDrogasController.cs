 
/*
 * Applies the same input, drag, front steering and four-wheel torque as the car controller, all in
 * FixedUpdate while g.jugando is true. It has no wheel meshes to update. Instead it turns the
 * volante object by twice the steering angle.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class SimpleDrogasController : MonoBehaviour
{// Define variables for the wheel colliders and the steering wheel,

	public GameObject volante;
	private float m_horizontalInput;
	private float m_verticalInput;
	private float m_steeringAngle;
	
	public float maxSteerAngle = 30f;
	/// <summary>
	/// Set once from g.caballosAuto at creation; the torque below reads g.caballosAuto directly.
	/// </summary>
	public float motorForce = g.caballosAuto;
	public WheelCollider frontDriverW, frontPassengerW;
	public WheelCollider rearDriverW, rearPassengerW;
	
 
	// function to get input from user
	public void GetInput()
    {
    	// Drag defaults to 1, drops to 0.2 with any input and rises to 5 for partial reverse
    	// input, strictly between 0 and -1.
    	GetComponent<Rigidbody>().drag = 1;


		m_horizontalInput = Input.GetAxis("Horizontal");
		m_verticalInput = Input.GetAxis("Vertical");

        if (m_horizontalInput !=0f || m_verticalInput !=0f){
    	GetComponent<Rigidbody>().drag = 0.2f;
        }



            if (m_verticalInput < 0f && m_verticalInput > -1f){
    	GetComponent<Rigidbody>().drag = 5f;
        }




	}
	
	private void Steer()
	{
		m_steeringAngle = maxSteerAngle * m_horizontalInput;
		frontDriverW.steerAngle = m_steeringAngle;
		frontPassengerW.steerAngle = m_steeringAngle;


		// The volante turns on its local x by twice the wheel angle, so a full 30 degrees shows as
		// 60. Its y and z are kept.
		Vector3 tempvector3 = volante.transform.localEulerAngles;
        tempvector3.x = m_steeringAngle*2;
        volante.transform.localEulerAngles = tempvector3;

	}
	
	private void Accelerate()
	{
		// Throttle times g.caballosAuto on every wheel; with 400 and full throttle each wheel gets
		// 400.
		frontDriverW.motorTorque = m_verticalInput * g.caballosAuto;
		frontPassengerW.motorTorque = m_verticalInput * g.caballosAuto;
		rearDriverW.motorTorque = m_verticalInput * g.caballosAuto;
		rearPassengerW.motorTorque = m_verticalInput * g.caballosAuto;


	}
	
	// Update the position and rotation of a single wheel
	private void UpdateWheelPose(WheelCollider _collider, Transform _transform)
	{
		Vector3 _pos = _transform.position;
		Quaternion _quat = _transform.rotation;
 
		_collider.GetWorldPose(out _pos, out _quat);
 
		_transform.position = _pos;
		_transform.rotation = _quat;
	}
	
	// Our fixed update function handles things related to physics
	private void FixedUpdate()
	{
		// Input, steering and torque stop updating while play is off, so the last values stay on
		// the colliders.
		if (!g.jugando) return;
		
		GetInput();
		Steer();
		Accelerate();
		
	}
	
	private void Update()
	{

   
}
}
