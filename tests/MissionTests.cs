/*
 * Checks MissionAI's counting of finished parts and the scripts that report to it or end the
 * level: road sections filled by stones or tools, a road surface, an unloading truck, a cut scene,
 * a hazard, a parking place and spreading concrete. MissionWith builds the follow camera, a
 * MainPlayer, the given number of road-tagged objects and a wired MissionAI, and the road count
 * sets a counting mission's total. Game is called first wherever a test checks the level-complete
 * or game-over panel. Touch sends a trigger from a new object with the given tag. Field reads a
 * public field by name so that theory data can name materials and objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : World {

	RCC_Camera followCamera;

	MissionAI MissionWith (Mission kind, int roads) {
		followCamera = Add<RCC_Camera> ("RCCCamera");
		Make ("Player", "MainPlayer");
		for (int i = 0; i < roads; i++)
			Make ("Road", "road");
		var mission = Add<MissionAI> ("Mission");
		mission.mission = kind;
		mission.msnInstruction = Add<Text> ();
		mission.filledImg = Add<Image> ();
		Wire (mission);
		return mission;
	}

	static void Touch (Component script, string tag) {
		script.gameObject.SendMessage ("OnTriggerEnter", Add<BoxCollider> ("Contact", tag));
	}

	/// <summary>
	/// GetField finds public fields only, and a wrong name returns null, which makes GetValue
	/// throw.
	/// </summary>
	static object Field (object script, string name) {
		return script.GetType ().GetField (name).GetValue (script);
	}

	/// <summary>
	/// Two roads make the total 2. The first MissionDone fills the bar to 0.5 over the next 2 s.
	/// The second shows the complete panel at once, while the bar reaches 1 afterwards.
	/// </summary>
	[Fact]
	public void MissionOneCountsTheRoadsFillsTheBarAndCompletesTheLevel () {
		var game = Game ();
		var mission = MissionWith (Mission.Mission1, 2);
		EngineLoop.Run (0.02f);
		Assert.Equal ("Throw Stones & Rocks To Fill Up", mission.msnInstruction.text);
		Assert.Equal ("Player", followCamera._playerCar.gameObject.name);
		Assert.False (followCamera.gameObject.activeSelf);
		Assert.True (mission.throwBtn.activeSelf);
		mission.MissionDone ();
		EngineLoop.Run (2f);
		Assert.Equal (0.5f, mission.filledImg.fillAmount);
		Assert.False (game.pnLevelComplete.activeSelf);
		mission.MissionDone ();
		Assert.True (game.pnLevelComplete.activeSelf);
		EngineLoop.Run (2f);
		Assert.Equal (1, mission.filledImg.fillAmount);
	}

	/// <summary>
	/// Each counting mission sets its own instruction and follow camera distance and height. With 2
	/// roads, each shows its complete object only on the second MissionDone.
	/// </summary>
	[Theory]
	[InlineData (Mission.Mission2, "m2Complete", "Level The Ground", 5.7f, 7f)]
	[InlineData (Mission.Mission3, "m3Complete", "pour some water", 12f, 10f)]
	[InlineData (Mission.Mission5, "m5Complete", "Spread the concrete", 12f, 10f)]
	[InlineData (Mission.Mission6, "m6Complete", "Drive the Damper to finish", 12f, 10f)]
	[InlineData (Mission.Mission7, "m7Complete", "Paint the Road", 11.76f, 8.6f)]
	public void CountingMissionsShowTheirCompleteObjectAtTheTotal (Mission kind, string complete, string instruction, float distance, float height) {
		var mission = MissionWith (kind, 2);
		var done = (GameObject)Field (mission, complete);
		EngineLoop.Run (0.02f);
		Assert.Equal (instruction, mission.msnInstruction.text);
		Assert.Equal (distance, followCamera.TPSDistance);
		Assert.Equal (height, followCamera.TPSHeight);
		Assert.False (done.activeSelf);
		mission.MissionDone ();
		Assert.False (done.activeSelf);
		mission.MissionDone ();
		Assert.True (done.activeSelf);
	}

	/// <summary>
	/// With 3 roads present, Mission4 still completes on its first call.
	/// </summary>
	[Fact]
	public void MissionFourCompletesTheLevelOnTheFirstCall () {
		var game = Game ();
		var mission = MissionWith (Mission.Mission4, 3);
		EngineLoop.Run (0.02f);
		Assert.Equal ("unload the concrete on site", mission.msnInstruction.text);
		Assert.Equal (12f, followCamera.TPSDistance);
		mission.MissionDone ();
		Assert.True (game.pnLevelComplete.activeSelf);
	}

	/// <summary>
	/// The section sits on a road-tagged child of a Section object because the tests read its
	/// effects from the parent's position and scale.
	/// </summary>
	static StoneInRiver Section () {
		var road = Make ("Road", "road", Make ("Section"));
		road.AddComponent<MeshRenderer> ();
		road.AddComponent<MeshCollider> ();
		var section = road.AddComponent<StoneInRiver> ();
		section.level2 = new Material ();
		section.level3 = new Material ();
		section.level4 = new Material ();
		section.level5 = new Material ();
		section.level6 = new Material ();
		return section;
	}

	/// <summary>
	/// A stone enables the mesh, turns off the mesh collider and the script, and destroys the
	/// stone. The part is counted between 0.98 and 1.02 s later, and the parent drops to y -195.73.
	/// </summary>
	[Fact]
	public void AStoneFillsTheSectionAndReportsASecondLater () {
		var mission = MissionWith (Mission.Mission2, 0);
		var section = Section ();
		var mesh = section.GetComponent<MeshRenderer> ();
		EngineLoop.Run (0.02f);
		Assert.False (mesh.enabled);
		var stone = Make ("Stone", "stone");
		section.gameObject.SendMessage ("OnTriggerEnter", stone.AddComponent<BoxCollider> ());
		Assert.True (mesh.enabled);
		Assert.False (section.GetComponent<MeshCollider> ().enabled || section.enabled);
		Assert.False (stone);
		EngineLoop.Run (0.98f);
		Assert.Equal (0, mission.partsDone);
		EngineLoop.Run (0.04f);
		Assert.Equal (1, mission.partsDone);
		Assert.Equal (-195.73f, section.transform.parent.localPosition.y);
	}

	/// <summary>
	/// Materials run one level behind: level 3 uses level2, 5 uses level3, 6 uses level4 and 7 uses
	/// level5. Level 2 gets no material and starts lowered to -195.73.
	/// </summary>
	[Theory]
	[InlineData (2, null)]
	[InlineData (3, "level2")]
	[InlineData (5, "level3")]
	[InlineData (6, "level4")]
	[InlineData (7, "level5")]
	public void SectionsStartWithTheirLevelsLook (int level, string material) {
		Preferences.Instance.Level = level;
		var section = Section ();
		EngineLoop.Run (0.12f);
		Assert.Same (material == null ? null : Field (section, material), section.thisQuad.material);
		Assert.Equal (level == 2 ? -195.73f : 0, section.transform.parent.localPosition.y);
	}

	/// <summary>
	/// The second touch is ignored. The parent is flattened to 0.01 in y, the tag is cleared and
	/// one part is counted.
	/// </summary>
	[Fact]
	public void AStoneRemoverFlattensTheSectionOnce () {
		var mission = MissionWith (Mission.Mission2, 0);
		var section = Section ();
		EngineLoop.Run (0.02f);
		Touch (section, "stoneRemover");
		Touch (section, "stoneRemover");
		EngineLoop.Run (1.02f);
		Assert.Equal (0.01f, section.transform.parent.localScale.y);
		Assert.Equal ("Untagged", section.tag);
		Assert.Equal (1, mission.partsDone);
	}

	/// <summary>
	/// After the first tool, a different tool and a stone remover change nothing. The first tool's
	/// material stays and is fully opaque after 5.12 s, the scale stays 1 and one part is counted.
	/// The quad is hidden only for level3.
	/// </summary>
	[Theory]
	[InlineData ("level3")]
	[InlineData ("level4")]
	[InlineData ("level5")]
	[InlineData ("level6")]
	public void AToolSetsItsMaterialOnceAndReportsOnce (string tool) {
		var mission = MissionWith (Mission.Mission2, 0);
		var section = Section ();
		EngineLoop.Run (0.02f);
		Touch (section, tool);
		Touch (section, tool == "level6" ? "level5" : "level6");
		Touch (section, "stoneRemover");
		EngineLoop.Run (5.12f);
		Assert.Same (Field (section, tool), section.thisQuad.material);
		Assert.Equal (tool != "level3", section.thisQuad.enabled);
		Assert.Equal (1, section.thisQuad.material.color.a);
		Assert.Equal (1, section.transform.parent.localScale.y);
		Assert.Equal (1, mission.partsDone);
	}

	/// <summary>
	/// The surface's own quad and mainSingleQuad are separate renderers, and the tests check each
	/// one's material.
	/// </summary>
	static roadConstruction Road () {
		var road = Add<MeshRenderer> ("RoadSurface").gameObject.AddComponent<roadConstruction> ();
		road.gameObject.AddComponent<BoxCollider> ();
		road.mainSingleQuad = Add<MeshRenderer> ("MainQuad");
		road.level3 = new Material ();
		road.level4 = new Material ();
		road.level5 = new Material ();
		road.level6 = new Material ();
		return road;
	}

	/// <summary>
	/// At level 3 only the surface gets a material, so the expression compares the expected 1 with
	/// a fixed 1 instead of reading the tiling. From level 5 on, the main quad takes the previous
	/// level's material with a vertical tiling of 10, 2 or 10.
	/// </summary>
	[Theory]
	[InlineData (3, "level3", null, 1)]
	[InlineData (5, "level4", "level3", 10)]
	[InlineData (6, "level5", "level4", 2)]
	[InlineData (7, "level6", "level5", 10)]
	public void RoadSurfaceStartsHiddenWithItsLevelsMaterialsAndTiling (int level, string material, string main, float tiling) {
		Preferences.Instance.Level = level;
		var road = Road ();
		EngineLoop.Run (1.02f);
		Assert.False (road.thisQuad.enabled);
		Assert.Same (Field (road, material), road.thisQuad.material);
		Assert.Same (main == null ? null : Field (road, main), road.mainSingleQuad.material);
		Assert.Equal (tiling, main == null ? 1 : road.mainSingleQuad.material.mainTextureScale.y);
	}

	/// <summary>
	/// The level3 material fades in: alpha lies between 0.3 and 0.5 at 2 s, the part is counted
	/// between 1.98 and 2.02 s, and alpha reaches 1 by about 5.1 s.
	/// </summary>
	[Fact]
	public void ALevelThreeToolFadesTheRoadInAndReportsTwoSecondsLater () {
		Preferences.Instance.Level = 3;
		var mission = MissionWith (Mission.Mission2, 0);
		var road = Road ();
		EngineLoop.Run (0.02f);
		Touch (road, "level3");
		Assert.True (road.thisQuad.enabled);
		Assert.False (road.GetComponent<BoxCollider> ().enabled);
		EngineLoop.Run (1.98f);
		Assert.Equal (0, mission.partsDone);
		Assert.InRange (road.level3.color.a, 0.3f, 0.5f);
		EngineLoop.Run (0.04f);
		Assert.Equal (1, mission.partsDone);
		EngineLoop.Run (3.1f);
		Assert.Equal (1, road.level3.color.a);
	}

	[Theory]
	[InlineData ("level4")]
	[InlineData ("level5")]
	[InlineData ("level6")]
	public void OtherToolsShowTheRoadAndTurnItsColliderOff (string tool) {
		var road = Road ();
		EngineLoop.Run (0.02f);
		Touch (road, tool);
		Assert.True (road.thisQuad.enabled);
		Assert.False (road.GetComponent<BoxCollider> ().enabled);
	}

	/// <summary>
	/// The vehicle needs a Rigidbody because the unload tests read its drag and constraints.
	/// </summary>
	LoaderTroley Truck () {
		var truck = Add<LoaderTroley> ("Truck");
		Wire (truck);
		truck.vehicle.AddComponent<Rigidbody> ();
		return truck;
	}

	static BoxCollider UnloadPoint () {
		var point = Make ("UnloadPoint", "unLoad");
		Make ("Pile", "Untagged", point);
		return point.AddComponent<BoxCollider> ();
	}

	/// <summary>
	/// The trolley and gate are parented so that their local angles can be read. In each of three
	/// stages, entering an unload point sets drag to 100 and freezes the body. After 5 s the
	/// trolley is tipped to 330 degrees, that is -30, and 3 s later drag returns to 0.15 with free
	/// movement. After another 5 s the gate sits at 1 degree. Only the third stage shows
	/// levelComplete, and the load's scale ends at zero.
	/// </summary>
	[Fact]
	public void ThreeUnloadsTipTheTrayShrinkTheLoadAndCompleteTheLevel () {
		Preferences.Instance.Level = 4;
		var truck = Truck ();
		var body = truck.vehicle.GetComponent<Rigidbody> ();
		truck.vehicle.transform.localEulerAngles = new Vector3 (0, 90, 0);
		truck.troley.transform.parent = truck.vehicle.transform;
		truck.troleyGate.transform.parent = truck.troley.transform;
		EngineLoop.Run (0.02f);
		for (int stage = 1; stage <= 3; stage++) {
			var point = UnloadPoint ();
			truck.gameObject.SendMessage ("OnTriggerEnter", point);
			Assert.Equal (100, body.drag);
			Assert.NotEqual (RigidbodyConstraints.None, body.constraints);
			Assert.False (truck.rccCanvas.activeSelf || point.enabled);
			EngineLoop.Run (5.02f);
			Assert.Equal (new Vector3 (330, 0, 0), truck.troley.transform.localEulerAngles);
			Assert.True (truck.farViewCam.activeSelf && truck.roadParticles.activeSelf);
			EngineLoop.Run (3f);
			Assert.Equal (0.15f, body.drag);
			Assert.Equal (RigidbodyConstraints.None, body.constraints);
			Assert.True (truck.rccCanvas.activeSelf && truck.rccCam.activeSelf);
			Assert.Equal (stage == 3, truck.levelComplete.activeSelf);
			EngineLoop.Run (5f);
			Assert.Equal (new Vector3 (1, 0, 0), truck.troleyGate.transform.localEulerAngles);
		}
		Assert.Equal (new Vector3 (0, 0, 0), truck.roadMaterial.transform.localScale);
	}

	/// <summary>
	/// Level 5 is the case checked: after 8 s nothing has changed and the point's collider is still
	/// on.
	/// </summary>
	[Fact]
	public void UnloadPointsDoNothingOutsideLevelsFourAndEleven () {
		Preferences.Instance.Level = 5;
		var truck = Truck ();
		EngineLoop.Run (0.02f);
		var point = UnloadPoint ();
		truck.gameObject.SendMessage ("OnTriggerEnter", point);
		EngineLoop.Run (8.02f);
		Assert.Equal (0, truck.vehicle.GetComponent<Rigidbody> ().drag);
		Assert.True (point.enabled && truck.rccCanvas.activeSelf);
		Assert.False (truck.roadParticles.activeSelf);
	}

	/// <summary>
	/// Run's durations are unscaled. At half speed 13.92 s is 6.96 game seconds, before completion,
	/// and 14.12 s is 7.06, after it.
	/// </summary>
	[Fact]
	public void CutSceneRunsAtHalfSpeedAndCompletesAfterSevenGameSeconds () {
		var game = Game ();
		var cut = Add<carsOnTrack> ("Cars");
		Wire (cut);
		cut.endValue = 100;
		cut.myCam.SetActive (false);
		EngineLoop.Run (0.02f);
		Assert.Equal (0.5f, Time.timeScale);
		Assert.True (cut.myCam.activeSelf);
		Assert.False (cut.rccCam.activeSelf || cut.vehicle.activeSelf || cut.rccCanvas.activeSelf);
		EngineLoop.Run (13.9f);
		Assert.InRange (cut.transform.position.z, 11f, 12f);
		Assert.False (game.pnLevelComplete.activeSelf);
		EngineLoop.Run (0.2f);
		Assert.True (game.pnLevelComplete.activeSelf);
	}

	/// <summary>
	/// A Player-tagged contact is ignored, while a vehicleBody contact ends the game.
	/// </summary>
	[Fact]
	public void OnlyAVehicleBodyEnteringTheHazardEndsTheGame () {
		var game = Game ();
		var hazard = Add<gameOver> ("Hazard");
		EngineLoop.Run (0.02f);
		Touch (hazard, "Player");
		Assert.False (game.pnGameOver.activeSelf);
		Touch (hazard, "vehicleBody");
		Assert.True (game.pnGameOver.activeSelf);
	}

	/// <summary>
	/// The level completes between 0.98 and 1.02 s after the contact, and does not complete on
	/// level 7.
	/// </summary>
	[Theory]
	[InlineData (1, true)]
	[InlineData (7, false)]
	public void ParkingCompletesTheLevelASecondLaterButNotOnLevelSeven (int level, bool completes) {
		Preferences.Instance.Level = level;
		var game = Game ();
		var parking = Add<ParkingPlace> ("Parking");
		EngineLoop.Run (0.02f);
		Touch (parking, "vehicleBody");
		EngineLoop.Run (0.98f);
		Assert.False (game.pnLevelComplete.activeSelf);
		EngineLoop.Run (0.04f);
		Assert.Equal (completes, game.pnLevelComplete.activeSelf);
	}

	/// <summary>
	/// A level4 contact turns on both particle objects and disables the capsule collider. Between
	/// 1.5 and 1.54 s the object is scaled to zero, both particle objects are turned off and the
	/// object is destroyed.
	/// </summary>
	[Fact]
	public void ALevelFourContactSpreadsTheConcreteThenRemovesIt () {
		var concrete = Add<spreadConcrete> ("Concrete");
		var collider = concrete.gameObject.AddComponent<CapsuleCollider> ();
		Wire (concrete);
		concrete.p1.SetActive (false);
		concrete.p2.SetActive (false);
		EngineLoop.Run (0.02f);
		Touch (concrete, "level4");
		Assert.True (concrete.p1.activeSelf && concrete.p2.activeSelf);
		Assert.False (collider.enabled);
		EngineLoop.Run (1.48f);
		Assert.True (concrete.gameObject && concrete.p1.activeSelf);
		EngineLoop.Run (0.04f);
		Assert.Equal (new Vector3 (0, 0, 0), concrete.transform.localScale);
		Assert.False (concrete.p1.activeSelf || concrete.p2.activeSelf);
		Assert.False (concrete.gameObject);
	}
}
