/*
 * Drives single game behaviours through EngineLoop's 0.02 s frames and checks their effects in the
 * state the engine types keep, such as Rigidbody.addedForce, child transforms, material slots and
 * static flags. Objects come from helpers of the World base class, and EngineLoop.Run rounds its
 * seconds to a frame count, so Run(0.46f) plays 23 frames. Several tests assert just before and
 * just after an effect is due, pinning its timing to a few frames.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class EffectTests : World {

	[Fact]
	public void AStoneIsThrownEveryHalfSecondAlongThePlayersRight () {
		var thrower = Add<ThrowObjects> ("Player");
		thrower.player = thrower.transform;
		thrower.player.position = new Vector3 (1, 2, 3);
		thrower.player.localEulerAngles = new Vector3 (0, 90, 0);
		thrower.stone = Prefab ("Stone", "stone");
		// 23 frames reach 0.46 s, before the first throw; five more reach 0.56 s, after it.
		EngineLoop.Run (0.46f);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("stone"));
		EngineLoop.Run (0.1f);
		var stone = Assert.Single (GameObject.FindGameObjectsWithTag ("stone"));
		var body = stone.GetComponent<Rigidbody> ();
		Assert.Equal (50, body.mass);
		// With a yaw of 90 degrees the player's right is (0, 0, -1), so a push of 200 along it
		// reads as -200 on z and 0 on x.
		Assert.Equal (0, body.addedForce.x, 3);
		Assert.Equal (-200, body.addedForce.z, 3);
		Assert.Equal (new Vector3 (1, 2, 3), stone.transform.position);
		// At 5.4 s the stone, thrown near 0.5 s, still exists; by 5.6 s it is destroyed.
		EngineLoop.Run (4.84f);
		Assert.True (stone);
		EngineLoop.Run (0.2f);
		Assert.False (stone);
	}

	[Fact]
	public void TrafficAddsACarAfterThreeSecondsThenEveryTenThatMovesUntilItsLifeEnds () {
		var traffic = Add<TrafficCreater> ("Traffic");
		var car = Prefab ("Car").AddComponent<TrafficMover> ();
		car.life = 12;
		traffic.cars.Add (car.gameObject);
		EngineLoop.Run (2.98f);
		Assert.Null (Object.FindObjectOfType<TrafficMover> ());
		EngineLoop.Run (0.04f);
		var first = traffic.transform.GetChild (0);
		Assert.Equal ("Car(Clone)", first.gameObject.name);
		EngineLoop.Run (1f);
		Assert.InRange (first.localPosition.z, -5.2f, -4.9f);
		EngineLoop.Run (9f);
		Assert.Equal ("Car(Clone)", traffic.transform.GetChild (1).gameObject.name);
		// The first car appeared near 3 s with a life of 12, so it is gone by 15.12 s; the second
		// had appeared by 13.02 s.
		EngineLoop.Run (2.1f);
		Assert.False (first);
	}

	[Fact]
	public void WateringStartsDryAndWateringPTurnsTheWaterOn () {
		var water = Add<watering> ();
		Wire (water);
		var pivot = water.pivot.AddComponent<BoxCollider> ();
		EngineLoop.Run (0.02f);
		Assert.False (water.waterParticles.activeSelf || pivot.enabled);
		water.WateringP ();
		Assert.True (water.waterParticles.activeSelf && pivot.enabled);
	}

	[Fact]
	public void TheMarkerShakesInPlaceAlternatingBlueAndGreen () {
		var marker = Add<MeshRenderer> ("Marker").gameObject.AddComponent<ShakeIT> ();
		marker.blue = new Material ();
		marker.green = new Material ();
		marker.transform.position = new Vector3 (1, 2, 3);
		EngineLoop.Run (0.5f);
		Assert.Same (marker.blue, marker.meshOfThisObject.material);
		Assert.InRange (marker.transform.position.y, 1.8f, 2.2f);
		EngineLoop.Run (0.5f);
		Assert.Same (marker.green, marker.meshOfThisObject.material);
		Assert.Equal (new Vector3 (1, 2, 3), marker.transform.position);
		EngineLoop.Run (1f);
		Assert.Same (marker.blue, marker.meshOfThisObject.material);
	}

	[Fact]
	public void TheIndicatorAlternatesItsColourAndHeightEveryTwoSeconds () {
		var indicator = Add<Light> ("Light").gameObject.AddComponent<indicatorLight> ();
		EngineLoop.Run (0.02f);
		Assert.Equal (5, indicator.lt.intensity);
		EngineLoop.Run (2.08f);
		Assert.True (indicator.lt.color.r > 0.9f && indicator.lt.color.b < 0.1f);
		EngineLoop.Run (1.86f);
		Assert.InRange (indicator.transform.localPosition.y, 4.8f, 5f);
		EngineLoop.Run (0.2f);
		Assert.True (indicator.lt.color.b > 0.9f && indicator.lt.color.r < 0.1f);
		Assert.InRange (indicator.transform.localPosition.y, 4f, 4.9f);
	}

	[Fact]
	public void WheelsTurnTurnSpeedTimesDirectionDegreesAFrameOnTheChosenAxes () {
		var wheel = Add<WheelMover> ("Wheel");
		wheel.X = wheel.Z = true;
		wheel.direction = -1;
		EngineLoop.Run (0.06f);
		// Three frames at direction -1 give -30 degrees on X and Z, which reads back wrapped into
		// 0 to 360 as 330.
		Assert.Equal (new Vector3 (330, 0, 330), wheel.transform.localEulerAngles);
	}

	[Fact]
	public void TheTypewriterAppendsALetterAFrameAndATenthOfASecondApart () {
		var writer = Add<TypeWriter> ();
		writer.printText = Add<Text> ();
		writer.printText.text = "Go: ";
		// The first letter is written during the call, before any frame; the second arrives after
		// 0.1 s and by 0.14 s.
		writer.TextType ("ab");
		Assert.Equal ("Go: a", writer.printText.text);
		EngineLoop.Run (0.1f);
		Assert.Equal ("Go: a", writer.printText.text);
		EngineLoop.Run (0.04f);
		Assert.Equal ("Go: ab", writer.printText.text);
	}

	[Fact]
	public void PointerAndPressSetTheSharedPressingFlag () {
		// pressing is static, so it is set true first to show that starting the button clears it.
		PressedForce.pressing = true;
		var button = Add<PressedForce> ();
		EngineLoop.Run (0.02f);
		Assert.False (PressedForce.pressing);
		button.OnPointerDown (new PointerEventData ());
		Assert.True (PressedForce.pressing);
		button.OnPointerUp (new PointerEventData ());
		Assert.False (PressedForce.pressing);
		button.gameObject.SendMessage ("OnPress", true);
		Assert.True (PressedForce.pressing);
		button.gameObject.SendMessage ("OnPress", false);
		Assert.False (PressedForce.pressing);
	}

	[Fact]
	public void TheFirstPersistentObjectSurvivesLoadsAndALaterCopyIsDestroyed () {
		var first = Add<DontDestroyOnLoad> ("Music");
		var copy = Add<DontDestroyOnLoad> ("Music");
		Assert.False (copy.gameObject);
		// At the end of the next frame the load destroys every root object not kept by
		// DontDestroyOnLoad, and the first survives it.
		SceneManager.LoadScene ("MainMenu");
		EngineLoop.Run (0.02f);
		Assert.True (first.gameObject);
	}

	[Fact]
	public void APointIsUnassignedAfterStart () {
		var point = Add<Ponit> ();
		point.Assigned = true;
		EngineLoop.Run (0.02f);
		Assert.False (point.Assigned);
	}
}
