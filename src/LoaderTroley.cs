/*
 * Runs a tipping-tray unload animation when the vehicle enters an unload trigger in level 4 or 11.
 * OnTriggerEnter freezes the vehicle, hides the RCC canvas, stores the trigger and its first
 * child, then calls Troley. Troley uses DOTween to tilt the tray and gate and switch to the far
 * camera. Once the gate is open, it shrinks the tray load and grows the pile at the unload spot.
 * When the pile finishes growing, it restores the tray, the camera, vehicle physics and the UI.
 * The stage field makes each later unload remove more of the load.
 */
using UnityEngine;
using DG.Tweening;
public class LoaderTroley : MonoBehaviour {

	public GameObject troley;
	public GameObject troleyGate;
	public GameObject roadParticles;
	public GameObject roadMaterial;
	public GameObject levelComplete;
	/// <summary>
	/// Holds the unload trigger's first child, set in OnTriggerEnter before Troley runs.
	/// </summary>
	private GameObject roadMaterialAtUnload;
	public GameObject tempUnloadPlace;
	public GameObject farViewCam;
	public GameObject rccCam;
	public GameObject rccCanvas;
	public GameObject vehicle;

	int stage;
	void Start()
	{
		levelComplete.SetActive(false);
		roadParticles.SetActive(false);
		// Unload stages 1 and 2 are partial unloads, and 3 empties the tray and
		// completes the level.
		stage = 1;
		farViewCam.SetActive(false);
		rccCam.SetActive(true);
	}

	void Troley()
	{
		switch (stage)
		{
			case 1:
			{
				// The stage moves forward before any tween starts, so the next unload plays the
				// next stage.
				stage = 2;

				troley.transform.DOLocalRotate(new Vector3(-30f,0,0),5f);
				rccCam.SetActive(false);
				farViewCam.SetActive(true);
				// The dumping steps wait for the gate's five-second tween to complete.
				troleyGate.transform.DOLocalRotate(new Vector3(30f,0,0),5f).OnComplete(() =>
				{
					roadParticles.SetActive(true);
					// The tray load shrinks over 8 s to a smaller fixed scale; stage 2 shrinks it
					// further and stage 3 shrinks it to zero.
					roadMaterial.transform.DOScale(new Vector3(0.051f,0.068f,0.085f),8f).OnComplete(() =>{
						roadParticles.SetActive(false);
					});

						// Control comes back when this 3 s pile tween completes, not when the 8 s
						// tray shrink does, so the vehicle is freed while the tray load is still
						// shrinking.
						roadMaterialAtUnload.transform.DOScale(new Vector3(2f,4f,2f),3f).OnComplete(()=>{
						roadParticles.SetActive(false);
						roadMaterial.SetActive(true);

					
					troley.transform.DOLocalRotate(new Vector3(0f,0f,0f),5f);
					troleyGate.transform.DOLocalRotate(new Vector3(1f,0f,0f),5f);
					farViewCam.SetActive(false);
					rccCam.SetActive(true);
					// Clearing the constraints and setting drag to 0.15 undoes the freeze applied
					// in OnTriggerEnter.
					vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					rccCanvas.SetActive(true);
					vehicle.GetComponent<Rigidbody>().drag = 0.15f;

				});
				});
				// This runs at once, so the unload spot that was just used cannot fire again.
				tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
			
			}
			break;
			case 2:
			{
				stage = 3;
				troley.transform.DOLocalRotate(new Vector3(-30f,0,0),5f);
				rccCam.SetActive(false);
				farViewCam.SetActive(true);
				troleyGate.transform.DOLocalRotate(new Vector3(30f,0,0),5f).OnComplete(()=>{
					roadParticles.SetActive(true);
					roadMaterial.transform.DOScale(new Vector3(0.039f,0.052f,0.065f),8f).OnComplete(()=>{
						roadParticles.SetActive(false);
					});

						roadMaterialAtUnload.transform.DOScale(new Vector3(2f,4f,2f),3f).OnComplete(()=>{
						roadParticles.SetActive(false);
						roadMaterial.SetActive(true);

					
					troley.transform.DOLocalRotate(new Vector3(0f,0f,0f),5f);
					troleyGate.transform.DOLocalRotate(new Vector3(1f,0f,0f),5f);
					farViewCam.SetActive(false);
					rccCam.SetActive(true);
					vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					rccCanvas.SetActive(true);
					vehicle.GetComponent<Rigidbody>().drag = 0.15f;
					});
				});
				tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
			
			}
			break;
			case 3:
			{
				// stage stays at 3, so any later unload repeats this final stage.
				stage = 3;
				troley.transform.DOLocalRotate(new Vector3(-30f,0,0),5f);
				rccCam.SetActive(false);
				farViewCam.SetActive(true);
				troleyGate.transform.DOLocalRotate(new Vector3(30f,0,0),5f).OnComplete(()=>{
					roadParticles.SetActive(true);
					roadMaterial.transform.DOScale(new Vector3(0,0,0),8f).OnComplete(()=>{
						roadParticles.SetActive(false);

					});

						roadMaterialAtUnload.transform.DOScale(new Vector3(2f,4f,2f),3f).OnComplete(()=>{
						roadParticles.SetActive(false);
						roadMaterial.SetActive(true);

					
					troley.transform.DOLocalRotate(new Vector3(0f,0f,0f),5f);
					troleyGate.transform.DOLocalRotate(new Vector3(1f,0f,0f),5f);
					farViewCam.SetActive(false);
					rccCam.SetActive(true);
					vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					rccCanvas.SetActive(true);
					vehicle.GetComponent<Rigidbody>().drag = 0.15f;
					// The level-complete object appears only after the final pile finishes
					// growing.
					levelComplete.SetActive(true);
					});
				});
				tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
			
			}
			break;
		}
	}

	void OnTriggerEnter(Collider other)
    {
		if(other.tag == "unLoad")
		{
			if(Preferences.Instance.Level == 4 || Preferences.Instance.Level == 11 )
			{
				// Freezing all position and rotation axes and setting drag to 100 hold the vehicle
				// still while it dumps.
				vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
				print("Constraints Applied");
				vehicle.GetComponent<Rigidbody>().drag = 100f;
			tempUnloadPlace = other.gameObject;
			rccCanvas.SetActive(false);
			// The unload object needs at least one child, which is the pile that Troley grows.
			roadMaterialAtUnload = other.transform.GetChild(0).gameObject;
			Troley();
			}



		}
    }

}
