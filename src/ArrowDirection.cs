using UnityEngine;

/// <summary>
/// Rotates to face target[i]; each "waypoint" trigger entered is removed and moves i on past its place
/// in target, so waypoints are meant to be listed in driving order.
/// </summary>
public class ArrowDirection : MonoBehaviour {
	public GameObject[] target;
	private int i;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (i < target.Length) 
		{
			transform.LookAt (target [i].transform, Vector3.up);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag =="waypoint")
		{
			i = Mathf.Max (i, System.Array.IndexOf (target, other.gameObject) + 1);
			if (i <= target.Length) 
			{
				Debug.Log (" mar di ha Change Direction "+ i );
				Destroy (other.gameObject);
			}
		}

	}
}
