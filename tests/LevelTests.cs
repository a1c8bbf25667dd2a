/*
 * Loads the Game and Jungle_Theme scenes, steps them frame by frame, and checks level behaviour. A
 * knocked object disappears once the goat has moved far enough along z and is later rebuilt as a
 * clone, and the Jungle scene keeps its originals. The camera holds a fixed offset behind the
 * goat, and the goat keeps a reference to its own Animator. Knock fakes a hit from the goat, and
 * MoveGoat teleports the goat along z and then runs frames so the scene can react.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	static void MoveGoat(float z, int frames)
	{
		Find("Goat").transform.position = new Vector3(0, 0, z);
		Frames(frames);
	}

	static void Knock(string name)
	{
		// SendMessage runs OnCollisionEnter on every script of the object, as if the goat had
		// collided with it.
		Find(name).SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Goat") });
	}

	[Fact]
	public void KnockedBoxIsDestroyedOutOfSightAndRebuiltAtItsPlace()
	{
		Load("Game");
		GameObject box = Find("WoodenBox");
		Knock("WoodenBox");
		// With the knocked box moved to z 30, the goat at z 41 or -40 leaves it in place, but at z
		// 42.5 it is gone.
		box.transform.position = new Vector3(5, 0, 30);

		MoveGoat(41, 2);
		Assert.True(box);
		MoveGoat(-40, 2);
		Assert.True(box);
		MoveGoat(42.5f, 2);
		Assert.False(box);
		Assert.Null(Find("WoodenBox(Clone)"));
		MoveGoat(-40, 2);
		Assert.Null(Find("WoodenBox(Clone)"));
		// A clone appears only after the goat reaches z 60, not at -40.
		MoveGoat(60, 1);

		Transform clone = Find("WoodenBox(Clone)").transform;
		// The clone stands at (0, 0, 8) with a y angle of 30, not at z 30 where the box was moved.
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 0, 8), clone.position), 3);
		Assert.Equal(30, clone.eulerAngles.y, 3);
		Assert.Same(ObjectsHandler.Instance.transform, clone.parent);
	}

	[Fact]
	public void KnockedCabbageIsRebuiltAndTheQueueMovesOn()
	{
		Load("Game");
		Knock("Cabbage");
		Knock("WoodenBox");
		MoveGoat(60, 3);
		Assert.Equal(eOBJECT_TYPE.CABBAGE, Find("Cabbage(Clone)").GetComponent<ObjectID>().mObjectType);
		Assert.NotNull(Find("WoodenBox(Clone)"));
	}

	[Fact]
	public void EachObjectWithAnIDIsQueuedOnce()
	{
		Load("Game");
		// TaskHandler is handed over as well, and it is expected back after the run.
		ObjectsHandler.Instance.OnDestroyObject(Find("TaskHandler"));
		Knock("WoodenBox");
		// The second knock must not queue the box again, so only one clone may exist.
		Knock("WoodenBox");
		MoveGoat(60, 6);
		Assert.Single(Object.FindObjectsOfType(typeof(ObjectID)), id => ((ObjectID)id).name == "WoodenBox(Clone)");
		Assert.NotNull(Find("TaskHandler"));
	}

	[Fact]
	public void JungleOriginalsAreNotDestroyed()
	{
		Load("Jungle_Theme");
		Knock("WoodenBox");
		MoveGoat(60, 3);
		Assert.NotNull(Find("WoodenBox"));
		Assert.Null(Find("WoodenBox(Clone)"));
	}

	[Fact]
	public void CameraStandsBehindTheGoatAndFacesIt()
	{
		Load("Game");
		GlobalVariables.g_bIsMoveBack = true;
		Transform camera = Camera.main.transform, look = Find("CamLookAt").transform;
		Frames(200);
		// The loop runs only for z 0 and z 40.
		for (int z = 0; z <= 40; z += 40)
		{
			Find("Goat").transform.position = new Vector3(20, 0, z);
			Frames(1);
			Vector3 behind = look.position - camera.position;
			// A behind vector of (0, y, 10) means the camera shares the target's x and sits 10
			// units behind it on z, at any height.
			Assert.Equal(0, Vector3.Distance(new Vector3(0, behind.y, 10), behind), 3);
			// The dot product with the unit forward vector equals the distance only when the
			// camera looks straight at CamLookAt.
			Assert.Equal(Vector3.Distance(look.position, camera.position), Vector3.Dot(camera.forward, behind), 3);
		}
	}

	[Fact]
	public void CameraStepsTowardTarget2InSideViewOrTowardCarAngle()
	{
		Load("Game");
		Assert.Equal(0.4f, Camera.main.transform.position.x, 3);
		// Reloading through Scenes directly skips the reset in Load, so the controller mode is set
		// on the fresh scene before one frame runs.
		Scenes.Load("Game");
		GameplayManager.Instance.mGameContoller = eGAMEPLAY_CONTROLLER.MOVE_FORWARD;
		Frames(1);
		Assert.Equal(-10.2f, Camera.main.transform.position.z, 3);
	}

	[Fact]
	public void GoatTakesItsAnimatorAtStart()
	{
		Load("Game");
		GameObject goat = Find("Goat");
		// MyAnim is private, so reflection reads it from the charmoving instance.
		object animator = typeof(charmoving).GetField("MyAnim", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(goat.GetComponent<charmoving>());
		Assert.Same(goat.GetComponent<Animator>(), animator);
	}
}
