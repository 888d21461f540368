// Stand-in for the car-controller asset (RCC): only the speed that src/ reads and the steering setting it
// writes. No driving model: the speed is worked out from the car's Rigidbody velocity.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	/// <summary>km/h.</summary>
	public float speed;

	void Update()
	{
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
	}
}

public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public bool useSteeringWheelForSteering;
}
