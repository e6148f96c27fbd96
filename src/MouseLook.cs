/*
 * Turns the object with the mouse on both axes, on yaw only or on pitch only, depending on axes.
 * Pitch builds up in rotationY and is clamped to the range from minimumY to maximumY.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15.0f;
	public float sensitivityY = 15.0f;
	public float minimumX = -360.0f;
	public float maximumX = 360.0f;
	public float minimumY = -60.0f;
	public float maximumY = 60.0f;
	float rotationY = 0.0f;
	
	void Update ()
	{
		if (axes == RotationAxes.MouseXAndY)
		{
			// Yaw is added to the current angle and is not clamped.
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;	
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			// For example, a sensitivity of 15 and a Mouse Y input of 5 add 75, which is clamped
			// down to 60.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		
		else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);

		}
		
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}

	}

	/// <summary>
	/// Freezing the rigidbody's rotation keeps physics from turning the object against the mouse.
	/// </summary>
	void Start ()
	{
		// Make the rigid body not change rotation
		if (rigidbody) rigidbody.freezeRotation = true;

	}
}
