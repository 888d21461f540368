/*
 * Tracks the player car's collisions and its arrival at the finish. Each hit on a HitCar object
 * hides one of PanalManager's five indicators, and the fifth hit waits 2 seconds before showing
 * the level-failed panel. Stopping inside the StartPoint trigger below speed 5 freezes the car,
 * disables its controller and completes the level after 2 seconds.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Pointer : MonoBehaviour
{
	public RCC_CarControllerV3 controller;
	public GameObject canvas;
	private Rigidbody body;
	private GameObject Startpoint;
	
	public ArrowDirection arrow;
	public PanalManager panal;
	bool damage;
	/// <summary>
	/// The counter is static, so every Pointer shares it, and Start resets it to 0 for each new
	/// scene.
	/// </summary>
	static int counter;

		

	void Start ()
	{


		body = GetComponent<Rigidbody>();
		Startpoint = GameObject.FindGameObjectWithTag ("StartPoint");
		counter = 0;
	}

	void Update()
	{

	}
		
	
	/// <summary>
	/// Unity runs a collision handler that returns IEnumerator as a coroutine, which lets the fifth
	/// hit wait; hits past five change nothing.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "HitCar")
		{
			counter++;
			if(counter == 1)
			{
				panal.image.SetActive(false);
			}
			if(counter == 2)
			{
				panal.image_1.SetActive(false);
			}
			
			if(counter == 3)
			{
				panal.image_2.SetActive(false);
			}
			if(counter == 4)
			{
				panal.image_3.SetActive(false);				
			}
			if(counter == 5)
			{
				panal.image_4.SetActive(false);
				yield return new WaitForSeconds (2);
				panal.levelFailedPanel ();
			}

		}        
	}

	public void OnTriggerStay(Collider collider) {
		if(collider.gameObject.tag == "StartPoint") { 
			Debug.Log("Here WE GO");
			if(controller.speed < 5) {
				
				Debug.Log ("Camera ");
				
				body.isKinematic = true;
				body.velocity = Vector3.zero;
				
				Startpoint.SetActive(false);
				controller.enabled = false;
				
				StartCoroutine(levelComplete());
		
			}
		}
	}
	IEnumerator levelComplete() {
		yield return new WaitForSeconds(2);
		panal.levelcomplete ();
	}

	}
