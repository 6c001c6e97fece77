 
/*
 * Drives a four-wheel car from the Horizontal and Vertical input axes while g.jugando is true. On
 * each physics step it reads input and sets drag, steers the two front wheel colliders and applies
 * torque to all four. Each frame it copies every collider's world pose onto its wheel mesh. Torque
 * reads g.caballosAuto directly, so triggers that change that value take effect on the next step.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class SimpleCarController : MonoBehaviour
{// Define variables for the wheel colliders and wheel meshes,
	private float m_horizontalInput;
	private float m_verticalInput;
	private float m_steeringAngle;
	
	public float maxSteerAngle = 30f;
	/// <summary>
	/// Copied from g.caballosAuto when the component is created; Accelerate reads g.caballosAuto
	/// itself, so later changes reach the wheels but not this field.
	/// </summary>
	public float motorForce = g.caballosAuto;
	public WheelCollider frontDriverW, frontPassengerW;
	public WheelCollider rearDriverW, rearPassengerW;
	public Transform frontDriverT, frontPassengerT;
	public Transform rearDriverT, rearPassengerT;
	
 
	// function to get input from user
	public void GetInput()
    {
    	// Drag is 1 with no input and 0.2 with any input. It is 5 when vertical is between 0 and
    	// -1, exclusive. For example, -0.5 gives 5, while exactly -1 gives 0.2.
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
		// Only the front wheels steer; horizontal 0.5 gives 15 degrees.
		m_steeringAngle = maxSteerAngle * m_horizontalInput;
		frontDriverW.steerAngle = m_steeringAngle;
		frontPassengerW.steerAngle = m_steeringAngle;


	}
	
	private void Accelerate()
	{
		// All four wheels are driven. At full throttle with caballosAuto 400, each gets 400;
		// reverse input gives negative torque.
		frontDriverW.motorTorque = m_verticalInput * g.caballosAuto;
		frontPassengerW.motorTorque = m_verticalInput * g.caballosAuto;
		rearDriverW.motorTorque = m_verticalInput * g.caballosAuto;
		rearPassengerW.motorTorque = m_verticalInput * g.caballosAuto;


	}
	
	private void UpdateWheelPoses()
	{
		UpdateWheelPose(frontDriverW, frontDriverT);
		UpdateWheelPose(frontPassengerW, frontPassengerT);
		UpdateWheelPose(rearDriverW, rearDriverT);
		UpdateWheelPose(rearPassengerW, rearPassengerT);
	}
	
	// Update the position and rotation of a single wheel
	private void UpdateWheelPose(WheelCollider _collider, Transform _transform)
	{
		Vector3 _pos = _transform.position;
		Quaternion _quat = _transform.rotation;
 
		// Both out parameters overwrite the starting values read just above.
		_collider.GetWorldPose(out _pos, out _quat);
 
		_transform.position = _pos;
		_transform.rotation = _quat;
	}
	
	// Our fixed update function handles things related to physics
	private void FixedUpdate()
	{
		// While not playing, input is not read, so the colliders keep whatever steer and torque
		// were last set.
		if (!g.jugando) return;

		
		GetInput();
		Steer();
		Accelerate();
		
	}
	
	// Update the wheel meshes every frame
	private void Update()
	{
		UpdateWheelPoses();

   
}
}
