/*
 * Drives four excavator joints (body, boom, arm, hand) from their State fields on each physics
 * step, keeping each joint's signed angle between its min and max. Curling the hand up arms
 * pickNow, so a colliding PickAble object is parented to the hand by PickObject. Tilting the hand
 * down to -50° or below calls DropObject, which releases the object and starts EnableCollider.
 * After five seconds EnableCollider turns the hand collider back on and may hand control to the
 * mixer (level 6) or the loader (level 16). The picked flag is shared by all these paths and is
 * true while the hand is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.Cameras;
public class ExcavatorControl : MonoBehaviour {

	[Header("Basic Excvator Controlls")]
	public Transform body;
	public Transform lBow;
	public Transform arm;
	public Transform hand;

	public float minBody;
	public float maxBody;
	public float minLBow;
	public float maxLBow;
	public float minArm;
	public float maxArm;
	public float minHand;
	public float maxHand;

	/// <summary>
	/// A value of 1 turns the joint toward its max and -1 toward its min; FixedUpdate leaves the
	/// joint still for any other value.
	/// </summary>
	public int StateBody;
	public int StateLBow;
	public int StateArm;
	public int StateHand;

	public Material exchangeMaterial;
	public Material normalMaterial;

	public GameObject extraObjects;
	public GameObject extraObjectsParent;

	[Header("Sounds Settings")]
	public AudioClip bodyClip;
	public AudioSource audBody;

    float angle;
   
	[Header("Hand Controlls")]
	public GameObject handObj;
	public Transform objPosition;
    public Transform pickParent;
	/// <summary>
	/// PickObject and the level 6 sand trigger set this to false; DropObject sets it back to true.
	/// </summary>
	public bool picked = true;
	public GameObject sandParticles;
	public GameObject sandInHand;
	private GameObject pickObject;

	[Header("Switch To Mixture")]
	public GameObject excvator;
	public GameObject mixture;
	public GameObject position;
	public GameObject mixtureControlls;
	public GameObject staticMixture;
	public bool pickNow;
	/// <summary>
	/// Counts drops completed by EnableCollider, starting at zero.
	/// </summary>
	int dropCount;
	public bool dropSand;

	[Header("Switch to Loader")]
	public GameObject loader;
	public GameObject loaderPosition;
	public GameObject thisLoader;
	public GameObject excvatorFreak;
	public GameObject laoderControlls;
	public GameObject level23Objects;
	public GameObject arrows;

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "PickAble" && handObj.gameObject.tag == "Hand")
		{

			if(pickNow)
			{
				// Levels 1 and 16 use DOTween to grow the picked object to a uniform scale of 1.6
				// over one second.
				if(Preferences.Instance.Level==1||Preferences.Instance.Level==16)
				{
					other.transform.DOScale(1.6f,1f);
				}
				if(other.gameObject.transform.childCount > 0)
				{
					other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				}
				pickObject = other.gameObject;
				PickObject();
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(Preferences.Instance.Level==6){
			// This needs one completed drop (dropCount==1). It shows sand in the hand and sets
			// picked to false without any pickObject, so the next downward tilt can drop it.
			if(other.gameObject.name=="MeshSurface"&&this.gameObject.tag=="Player"&&dropCount==1)
			{
				print("Sand in hand active");
				if(other.gameObject.transform.childCount > 0)
				{
					other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				}
				sandInHand.SetActive(true);
				picked = false;
			}
			if(other.gameObject.tag == "Player" && other.gameObject.name == "Mixture")
			{
				dropSand = true;
			}
		}

		if(other.gameObject.name=="Box")
		{
			other.gameObject.GetComponent<MeshRenderer>().material = exchangeMaterial;
		}
	}

	void OnTriggerExit(Collider other)
	{
        if(other.gameObject.name=="Box")
		{
			other.gameObject.GetComponent<MeshRenderer>().material = normalMaterial;
		}
		if(other.gameObject.tag == "Player" && other.gameObject.name == "Mixture")
		{
			dropSand = false;
		}
	}

	void PickObject()
	{
		if(picked)
		{
			// The hand collider stays off while carrying and is turned back on by EnableCollider
			// five seconds after a drop.
			hand.GetComponent<BoxCollider>().enabled = false;
			// With its Rigidbody removed, the object follows the hand as a child instead of being
			// moved by physics.
			Destroy(pickObject.GetComponent<Rigidbody>());
			pickObject.transform.parent = handObj.transform;
			pickObject.transform.position = objPosition.transform.position;
		}
		picked = false;
	}

	void DropObject()
	{
		if(!picked)
		{
			// In level 6 the hand keeps its load until it is over the mixer.
			if(Preferences.Instance.Level==6)
			{
				if(!dropSand)
				{
					return;
				}
			}
			// The second level 6 drop, made while the hand holds sand, plays the sand particles
			// instead of releasing a real object.
			if(Preferences.Instance.Level==6&&dropCount==1)
			{
					sandParticles.SetActive(true);
					sandInHand.SetActive(false);
					StartCoroutine(EnableCollider());

			}
			else
			{
				StartCoroutine(EnableCollider());
			}


			if(Preferences.Instance.Level == 16)
			{
				pickObject.transform.parent = extraObjectsParent.transform;
			}
			else
			{
				pickObject.transform.parent = null;
			}
			// A new Rigidbody hands the released object back to physics.
			pickObject.AddComponent<Rigidbody>();

			
			picked = true;
		}
	}

	IEnumerator EnableCollider()
	{
		yield return new WaitForSeconds(5f);
		hand.GetComponent<BoxCollider>().enabled = true;

		if(Preferences.Instance.Level == 6 && dropCount==1)
		{
			sandParticles.SetActive(false);
			SwitchControlls();
		}
		
		// FindGameObjectsWithTag only finds active objects, so the loader takes over once no
		// active PickAble object remains.
		if(Preferences.Instance.Level == 16 && GameObject.FindGameObjectsWithTag("PickAble").Length <= 0)
		{
			FindObjectOfType<FreeLookCam>().SetTarget(null);
			SwitchToLoader();
		}
		// dropCount rises after the checks, so dropCount==1 means the second completed drop.
		dropCount++;
        
	}
	/// <summary>
	/// Hands control to the mixer: the camera follows it, it takes the pose of position, and the
	/// excavator objects are turned off.
	/// </summary>
	void SwitchControlls()
	{
		mixture.SetActive(true);
		staticMixture.SetActive(false);
		FindObjectOfType<FreeLookCam>().SetTarget(mixture.transform);
		mixture.transform.position = position.transform.position;
		mixture.transform.rotation = position.transform.rotation;
		mixtureControlls.SetActive(true);
		excvator.SetActive(false);
		excvatorFreak.SetActive(false);
	}

	/// <summary>
	/// Places the loader at loaderPosition's pose and sets the RCC camera to follow it.
	/// </summary>
	void SwitchToLoader()
	{
        extraObjects.SetActive(false);
		excvatorFreak.SetActive(false);
		thisLoader.SetActive(false);
		loader.SetActive(true);
		loader.transform.position = loaderPosition.transform.position;
		loader.transform.rotation = loaderPosition.transform.rotation;
		level23Objects.SetActive(true);
		laoderControlls.SetActive(true);
		excvator.SetActive(false);
		arrows.SetActive(true);
		FindObjectOfType<RCC_Camera>().playerCar = loader.transform;

	}

	/// <summary>
	/// Each step turns the body 0.4° on local y, the boom and arm 0.3° on local z, and the hand 1°
	/// on local z.
	/// </summary>
	void FixedUpdate () {   
		switch (StateBody){
		case 1:
		
		angle = body.transform.localEulerAngles.y;
		// Euler angles come back in 0..360, so they are made signed before the min and max checks;
		// for example 350 becomes -10.
		angle = angle > 180f ? angle - 360f : angle;

		// The limit is checked before stepping, so a joint can pass it by up to one step: with
		// maxBody 30, an angle of 29.8 ends at 30.2.
		if(angle < maxBody){
			body.localEulerAngles += new Vector3(0, 0.4f, 0);
		}
		   break;
		case -1:

		angle = body.transform.localEulerAngles.y;
		angle = angle > 180f ? angle - 360f : angle;
		
		if(angle > minBody){
			body.localEulerAngles -= new Vector3(0, 0.4f, 0);
		}
		 break;
		} 
		
		switch (StateLBow){
		case 1:
		angle = lBow.transform.localEulerAngles.z;
		angle = angle > 180f ? angle - 360f : angle;
		
		if(angle < maxLBow){
			lBow.localEulerAngles += new Vector3(0, 0, 0.3f);
		}
		 break;
		case -1:
		angle = lBow.transform.localEulerAngles.z;
		angle = angle > 180f ? angle - 360f : angle;
		
		if(angle > minLBow){
			lBow.localEulerAngles -= new Vector3(0, 0, 0.3f);
		}
		 break;	 
		}
		switch (StateArm){
		case 1:
		angle = arm.transform.localEulerAngles.z;
		angle = angle > 180f ? angle - 360f : angle;
		
		if(angle < maxArm){
			arm.localEulerAngles += new Vector3(0, 0, 0.3f);	
		}
		 break;
		case -1:
		angle = arm.transform.localEulerAngles.z;
		angle = angle > 180f ? angle - 360f : angle;
		
		if(angle > minArm){
			arm.localEulerAngles -= new Vector3(0, 0, 0.3f);
		}
		 break;	 
		}
		switch (StateHand){
		case 1:
		angle = hand.transform.localEulerAngles.z;
		angle = angle > 180f ? angle - 360f : angle;
		
	
		if(angle < maxHand){
               hand.localEulerAngles += new Vector3(0, 0, 1f);
			// pickNow turns on when the hand reaches -20° or above while curling up, and turns off
			// when it goes below -20° while tilting down.
			if(angle >= -20f)
			{
				 pickNow = true;
			}
		}
		 break;
		case -1:
		angle = hand.transform.localEulerAngles.z;
		angle = angle > 180f ? angle - 360f : angle;
		
		if(angle > minHand){
			hand.localEulerAngles -= new Vector3(0, 0, 1f);
			if(angle < -20f)
			{
				 pickNow = false;
			}
			// This runs on every step at -50° or below; DropObject only acts while picked is
			// false.
			if(angle <= -50f)
			{
				DropObject();
			}
		}
		
		 break;	 
		}
		
	} 

}
