/*
 * Drives an excavator control built from empty objects through the engine loop and checks how its
 * joints turn, how an armed bucket picks, carries and drops a PickAble object, and what drops do
 * on levels 6 and 16. The constructor wires every GameObject field and sets joint limits of -10 to
 * 10 degrees for body, boom and arm and -60 to 30 for the hand. It also places the grip at (0, 3,
 * 1). Raise, Pick and Drop are the shared steps. Pick runs Raise first, because a hand that has
 * not curled up takes nothing, and Drop curls down far enough to let go.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using Xunit;

public class ExcavatorTests : World {

	readonly ExcavatorControl excavator;
	readonly RCC_Camera followCamera;
	readonly FreeLookCam freeLook;

	public ExcavatorTests () {
		followCamera = Add<RCC_Camera> ("RCCCamera");
		freeLook = Add<FreeLookCam> ("FreeLookCam");
		excavator = Add<ExcavatorControl> ("Excavator");
		Wire (excavator);
		excavator.handObj.tag = "Hand";
		excavator.body = Make ("Body").transform;
		excavator.lBow = Make ("Boom").transform;
		excavator.arm = Make ("Arm").transform;
		excavator.hand = Make ("Bucket").transform;
		excavator.hand.gameObject.AddComponent<BoxCollider> ();
		excavator.objPosition = Make ("Grip").transform;
		// Picked objects snap to this grip point, so the pick test expects the rock at (0, 3, 1).
		excavator.objPosition.position = new Vector3 (0, 3, 1);
		excavator.minBody = excavator.minLBow = excavator.minArm = -10;
		excavator.maxBody = excavator.maxLBow = excavator.maxArm = 10;
		excavator.minHand = -60;
		excavator.maxHand = 30;
		excavator.exchangeMaterial = new Material ();
		excavator.normalMaterial = new Material ();
	}

	/// <summary>
	/// Maps Unity's 0 to 360 Euler reading onto -180 to 180 so negative turns compare directly, for
	/// example 358.5 becomes -1.5.
	/// </summary>
	static float Signed (float angle) {
		return angle > 180 ? angle - 360 : angle;
	}

	/// <summary>
	/// The Rigidbody and the single child are what the pick test expects to be removed and hidden
	/// while the rock is held.
	/// </summary>
	static GameObject PickAble () {
		var rock = Make ("Rock", "PickAble");
		rock.AddComponent<Rigidbody> ();
		Make ("Marker", "Untagged", rock);
		return rock;
	}

	/// <summary>Curls the hand up, which arms picking.</summary>
	void Raise () {
		// At the hand's 50 degrees per second, 1.5 s is well past the 0.6 s needed to go from a
		// resting 0 to the 30 degree maximum.
		excavator.StateHand = 1;
		EngineLoop.Run (1.5f);
		excavator.StateHand = 0;
	}

	void Pick (GameObject rock) {
		Raise ();
		excavator.gameObject.SendMessage ("OnCollisionEnter", new Collision (rock));
	}

	/// <summary>Curls the hand down past -50 degrees, 1.6 s in, which drops.</summary>
	void Drop () {
		// From 30 degrees at 50 per second the hand passes -50 after 1.6 s and rests at -60 from
		// 1.8 s.
		excavator.StateHand = -1;
		EngineLoop.Run (2f);
		excavator.StateHand = 0;
	}

	/// <summary>
	/// Rates follow from the first 0.1 s: body 2 degrees means 20 per second, boom and arm 1.5 mean
	/// 15, and hand -5 means 50. The upper bounds after the longer runs allow one 0.02 s step past
	/// each limit, that is 0.4, 0.3 and 1.0 degrees.
	/// </summary>
	[Fact]
	public void JointsTurnByTheirStepsWithinTheirLimits () {
		excavator.StateBody = excavator.StateArm = 1;
		excavator.StateLBow = excavator.StateHand = -1;
		EngineLoop.Run (0.1f);
		Assert.Equal (2f, excavator.body.localEulerAngles.y, 3);
		Assert.Equal (-1.5f, Signed (excavator.lBow.localEulerAngles.z), 3);
		Assert.Equal (1.5f, excavator.arm.localEulerAngles.z, 3);
		Assert.Equal (-5f, Signed (excavator.hand.localEulerAngles.z), 3);
		EngineLoop.Run (2f);
		Assert.InRange (excavator.body.localEulerAngles.y, 10f, 10.41f);
		Assert.InRange (Signed (excavator.lBow.localEulerAngles.z), -10.31f, -10f);
		Assert.InRange (excavator.arm.localEulerAngles.z, 10f, 10.31f);
		Assert.InRange (Signed (excavator.hand.localEulerAngles.z), -61.01f, -60f);
		excavator.StateBody = excavator.StateArm = -1;
		excavator.StateLBow = excavator.StateHand = 1;
		EngineLoop.Run (4f);
		Assert.InRange (Signed (excavator.body.localEulerAngles.y), -10.41f, -10f);
		Assert.InRange (excavator.lBow.localEulerAngles.z, 10f, 10.31f);
		Assert.InRange (Signed (excavator.arm.localEulerAngles.z), -10.31f, -10f);
		Assert.InRange (excavator.hand.localEulerAngles.z, 30f, 31.01f);
	}

	/// <summary>
	/// Moving handObj from the origin to (5, 0, 0) shifts the rock to (5, 3, 1), so it travels as a
	/// child. Release happens 1.6 s into Drop, so the checks 4.9 s and 5.1 s after release bracket
	/// when the bucket collider comes back.
	/// </summary>
	[Fact]
	public void AnArmedHandPicksCarriesAndDropsThenGetsItsColliderBack () {
		var rock = PickAble ();
		var handCollider = excavator.hand.GetComponent<BoxCollider> ();
		Pick (rock);
		Assert.Same (excavator.handObj.transform, rock.transform.parent);
		Assert.Equal (new Vector3 (0, 3, 1), rock.transform.position);
		Assert.Null (rock.GetComponent<Rigidbody> ());
		Assert.False (rock.transform.GetChild (0).gameObject.activeSelf || handCollider.enabled);
		excavator.handObj.transform.position = new Vector3 (5, 0, 0);
		Assert.Equal (new Vector3 (5, 3, 1), rock.transform.position);
		Drop ();
		Assert.Null (rock.transform.parent);
		Assert.NotNull (rock.GetComponent<Rigidbody> ());
		EngineLoop.Run (4.5f);
		Assert.False (handCollider.enabled);
		EngineLoop.Run (0.2f);
		Assert.True (handCollider.enabled);
	}

	[Fact]
	public void AnArmedHandPicksAnObjectWithNoChildren () {
		var rock = Make ("Rock", "PickAble");
		Pick (rock);
		Assert.Same (excavator.handObj.transform, rock.transform.parent);
	}

	/// <summary>
	/// The first collision comes before any Raise and is ignored. After Raise, 1.2 s of down-curl
	/// takes the hand from 30 to -30, still above the -50 release point. A collision then still
	/// picks nothing, while picked reads true.
	/// </summary>
	[Fact]
	public void AnUnarmedOrDisarmedHandPicksNothing () {
		var rock = PickAble ();
		excavator.gameObject.SendMessage ("OnCollisionEnter", new Collision (rock));
		Raise ();
		excavator.StateHand = -1;
		EngineLoop.Run (1.2f);
		excavator.gameObject.SendMessage ("OnCollisionEnter", new Collision (rock));
		Assert.Null (rock.transform.parent);
		Assert.True (excavator.picked);
	}

	/// <summary>
	/// Each drop needs 5 s before the object is found under the load holder. The second drop is the
	/// one that switches play to the loader, its controls and the follow camera.
	/// </summary>
	[Fact]
	public void OnLevelSixteenDropsGoToTheLoadAndTheLastSwitchesToTheLoader () {
		Preferences.Instance.Level = 16;
		// The load holder is out of sight, so what lies in it is no longer found as PickAble.
		excavator.extraObjectsParent.SetActive (false);
		excavator.loader.SetActive (false);
		var first = PickAble ();
		var second = PickAble ();
		Pick (first);
		Drop ();
		EngineLoop.Run (5f);
		Assert.Same (excavator.extraObjectsParent.transform, first.transform.parent);
		Assert.False (excavator.loader.activeSelf);
		Pick (second);
		Drop ();
		EngineLoop.Run (5f);
		Assert.True (excavator.loader.activeSelf && excavator.level23Objects.activeSelf && excavator.laoderControlls.activeSelf && excavator.arrows.activeSelf);
		Assert.False (excavator.extraObjects.activeSelf || excavator.thisLoader.activeSelf || excavator.excvator.activeSelf || excavator.excvatorFreak.activeSelf);
		Assert.Same (excavator.loader.transform, followCamera.playerCar);
		Assert.Null (freeLook.Target);
	}

	/// <summary>
	/// The first drop releases nothing because the hand has not yet touched the mixer. Only after a
	/// trigger from a Player-tagged Mixture do Raise and Drop let go. A raised hand touching a
	/// MeshSurface takes sand and hides the surface's first child. Dropping the sand starts
	/// particles, which give way to the mixture and its controls 5 s later.
	/// </summary>
	[Fact]
	public void OnLevelSixSandFromTheSurfaceDroppedOverTheMixerStartsIt () {
		Preferences.Instance.Level = 6;
		excavator.gameObject.tag = "Player";
		excavator.sandInHand.SetActive (false);
		excavator.sandParticles.SetActive (false);
		excavator.mixture.SetActive (false);
		excavator.mixtureControlls.SetActive (false);
		var rock = PickAble ();
		Pick (rock);
		Drop ();
		Assert.Same (excavator.handObj.transform, rock.transform.parent);
		excavator.gameObject.SendMessage ("OnTriggerEnter", Make ("Mixture", "Player").AddComponent<BoxCollider> ());
		Raise ();
		Drop ();
		Assert.Null (rock.transform.parent);
		EngineLoop.Run (5f);
		var surface = Make ("MeshSurface");
		Make ("Sand", "Untagged", surface);
		Raise ();
		excavator.gameObject.SendMessage ("OnTriggerEnter", surface.AddComponent<BoxCollider> ());
		Assert.True (excavator.sandInHand.activeSelf);
		Assert.False (surface.transform.GetChild (0).gameObject.activeSelf);
		Drop ();
		Assert.True (excavator.sandParticles.activeSelf);
		Assert.False (excavator.sandInHand.activeSelf || excavator.mixtureControlls.activeSelf);
		EngineLoop.Run (5f);
		Assert.False (excavator.sandParticles.activeSelf);
		Assert.False (excavator.staticMixture.activeSelf);
		Assert.False (excavator.excvator.activeSelf);
		Assert.True (excavator.mixture.activeSelf && excavator.mixtureControlls.activeSelf);
		Assert.Same (excavator.mixture.transform, freeLook.Target);
	}

	/// <summary>
	/// Entering the box's trigger swaps its renderer to exchangeMaterial, and leaving restores
	/// normalMaterial.
	/// </summary>
	[Fact]
	public void ABoxIsHighlightedWhileTheExcavatorIsInside () {
		var box = Make ("Box").AddComponent<MeshRenderer> ();
		var contact = box.gameObject.AddComponent<BoxCollider> ();
		excavator.gameObject.SendMessage ("OnTriggerEnter", contact);
		Assert.Same (excavator.exchangeMaterial, box.material);
		excavator.gameObject.SendMessage ("OnTriggerExit", contact);
		Assert.Same (excavator.normalMaterial, box.material);
	}
}
