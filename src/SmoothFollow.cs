/*
 * Keeps the camera behind and above a target, easing its yaw and height toward the target's each
 * frame. The work is done in LateUpdate, after the target has moved. ChangeCamera toggles between
 * two distance and height presets, and firstView turns off following on the MainCamera.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	[SerializeField]
	private Transform target;
	[SerializeField]
	private float distance = 10;
	[SerializeField]
	private float height = 5.0f;
	[SerializeField]
	private float rotationDamping;
	[SerializeField]
	private float heightDamping;
	
	SmoothFollow cam;
	int currentCamera = 1;

	void Start()
	{
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>();
	}	
	void LateUpdate()
	{
		if (!target) return;
		
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damping times deltaTime is the lerp fraction: heightDamping 2 at 0.02 s closes 4% of the
		// gap to target.y + height each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = target.position;
		// Steps back from the target along the eased yaw by distance, then replaces only the
		// height, so the target's pitch and roll are ignored.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (target);
	}
	
	public void ChangeCamera()
	{
		if (currentCamera == 1) {
			currentCamera = 2;
			distance = 10;
			height = 2.7f;
			Debug.Log ("Camera");
		}
		else if (currentCamera == 2)
		{
			distance = 7;
			height = 2.75f;
			currentCamera = 1;
		}
	}
	public void firstView()
	{
		cam.enabled = false;
	}
}
