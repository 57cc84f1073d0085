/*
 * Plays the example's scenes through Program.Play and checks what was printed and where objects
 * ended up. The engine classes keep their state in statics, so the tests run one at a time and
 * each constructor resets it: output goes to a new writer, the quit flag is cleared, and loading
 * Menu outside a frame wipes the objects, routines and pending destroys the last test left.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes from the Menu, with the head moves of the start command.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance per test, so each test gets its own writer with level banners,
	/// text lines and sound lines.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// Program.Play stops running frames once this is set, and the Exit test sets it.
		Application.quitting = false;
		Scenes.Register();
		// Outside a frame the load happens at once, so the Menu exists before the first Play.
		Application.LoadLevel("Menu");
	}

	static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Program.Play(line);
	}

	void AssertSaidInOrder(params string[] lines)
	{
		int at = 0;
		foreach (string line in lines)
		{
			// Each search starts where the previous line was found, not after it, so two equal
			// lines in a row would both match one occurrence.
			at = output.ToString().IndexOf(line, at, StringComparison.Ordinal);
			Assert.True(at >= 0, "not said in order: " + line);
		}
	}

	static void PlayTutorial()
	{
		// Each move takes round(seconds / 0.02) frames, so turn 400 4 is 200 frames of 2 degrees
		// each.
		Play("look Start 2", "wait 2", "turn 400 4", "wait 6", "look Door 2", "wait 6", "look Drawer Key 2", "wait 5", "look Door 2", "wait 5", "look down 2", "wait 6");
	}

	static void OpenSafe()
	{
		// Each look holds one wheel under the view for its span; together these spans give the
		// combination that the safe test expects.
		Play("look Safe 2", "look NumberRoll 0 4.5", "look NumberRoll 1 9.5", "look NumberRoll 2 6.5", "look NumberRoll 3 3.5", "look NumberRoll 4 3.5", "look NumberRoll 5 4.5", "wait 1");
	}

	static GameObject Carried(string name)
	{
		// Only direct children of the camera count, so this finds what is carried and gives null
		// when nothing of that name is.
		Transform carried = Camera.main.transform.FindChild(name);
		return carried == null ? null : carried.gameObject;
	}

	[Fact]
	public void MenuStartShowsTheBlankAndLoadsTheRoomASecondLater()
	{
		Play("look Start 1.1");
		GUITexture blank = GameObject.Find("Blank").guiTexture;
		Assert.True(blank.enabled);
		Assert.Equal(1024, blank.pixelInset.width);
		Assert.Equal(1024, blank.pixelInset.height);
		AssertSaidInOrder("-- level Menu --", "(sound: load)");
		Play("wait 0.5");
		Assert.InRange(blank.color.a, 0.05f, 0.2f);
		Assert.DoesNotContain("TheRoom", output.ToString());
		Play("wait 0.5");
		AssertSaidInOrder("(sound: load)", "-- level TheRoom --");
	}

	[Fact]
	public void MenuExitQuitsOnlyAfterTheSelectDelay()
	{
		// Half a second is under the select delay; a two-second look then quits.
		Play("look Exit 0.5");
		Assert.False(Application.quitting);
		Play("look Exit 2");
		Assert.True(Application.quitting);
		Assert.Contains("-- quit --", output.ToString());
	}

	[Fact]
	public void SelectObjectSelectsAHeldTaggedObjectAndClearsOnUntaggedOrNothing()
	{
		Application.LoadLevel("TheRoom");
		SelectObject select = Camera.main.GetComponent<SelectObject>();
		// Time on one object does not carry over to another: 0.6 s on the Door, then 0.6 s on the
		// Wall, selects nothing, while 0.5 s more on the Wall does.
		Play("look Door 0.6", "look Wall 0.6");
		Assert.Null(select.selectedItem);
		Play("look Wall 0.5");
		Assert.Equal("Wall", select.selectedItem.name);
		GameObject plain = new GameObject("Plain");
		plain.transform.position = new Vector3(0, 0, 3);
		plain.AddComponent<Collider>();
		Play("look Plain 0.02");
		Assert.Null(select.selectedItem);
		// A single 0.02 s frame on an untagged object restarts the count, so the two Door looks do
		// not add up.
		Play("look Door 0.6", "look Plain 0.02", "look Door 0.6");
		Assert.Null(select.selectedItem);
		Play("look Door 1.1");
		Assert.Equal("Door", select.selectedItem.name);
		Play("look down 0.02");
		Assert.Null(select.selectedItem);
	}

	[Fact]
	public void TutorialPlaysEachPhaseAndHandsOverToTheRoom()
	{
		PlayTutorial();
		AssertSaidInOrder("Turn your head in any direction to look around", "To pick or use item",
			"Now try to look at the door to open it", "This door is locked, I need to find the key to unlock it",
			"Speech will show at the bottom of screen", "You need a key to open it", "(sound: key)",
			"A key!!! lets see what it can unlock...", "Good job, now the key has been picked up",
			"Now try to use the key on the door", "Nope.. it cant unlock it...", "Seem like the key is not for the door",
			"To discard a picked up item, look downward", "(sound: key)", "Well Done");
		// After the tutorial the key is back in the room with its collider on, the Tutorial script
		// is gone and PlayerUpdate has taken over.
		Assert.Null(Carried("Drawer Key"));
		Assert.True(GameObject.Find("Drawer Key").collider.enabled);
		Assert.Null(Camera.main.GetComponent<Tutorial>());
		Assert.True(Camera.main.GetComponent<PlayerUpdate>().activate);
		Assert.Equal(0, GameObject.Find("Tutorial Text").guiText.material.color.a);
		Play("look Drawer 2");
		AssertSaidInOrder("Well Done", "Its locked, the key to unlock it got to be around...");
	}

	[Fact]
	public void RoomObjectsDescribeThemselvesAndTheLineFadesInFourSeconds()
	{
		PlayTutorial();
		Play("look Door 2", "look Drawer 2", "look Wall 1.1");
		AssertSaidInOrder("Well Done", "This door is locked, I need to find the key to unlock it",
			"Its locked, the key to unlock it got to be around...", "This side of wall seem to be abit odd...");
		GUIText description = GameObject.Find("Description").guiText;
		// The alpha starts above 3.9 and sinks about one a second: above zero after 3.8 s, below
		// zero after 4.1 s.
		Assert.True(description.material.color.a > 3.9f);
		Play("wait 3.8");
		Assert.True(description.material.color.a > 0);
		Play("wait 0.3");
		Assert.True(description.material.color.a < 0);
	}

	[Fact]
	public void DrawerKeyOpensOnlyTheDrawer()
	{
		PlayTutorial();
		Play("look Drawer Key 2");
		Assert.NotNull(Carried("Drawer Key"));
		Play("look Door 2", "look Safe 2", "look Drawer 2");
		AssertSaidInOrder("Well Done", "(sound: key)", "A key!!! lets see what it can unlock...", "Nope.. it cant unlock it...",
			"It only can be unlock with password...", "(sound: drawer)", "It worked!!");
		Assert.Null(Carried("Drawer Key"));
		// Opened means slid from z 2.4 to at most 1.9, and the Paper inside can now be hit.
		Assert.True(GameObject.Find("Drawer").transform.position.z <= 1.9f);
		Assert.True(GameObject.Find("Paper").collider.enabled);
	}

	[Fact]
	public void PaperIsPickedUpOnceTheDrawerIsOpen()
	{
		PlayTutorial();
		Play("look Paper 2");
		Assert.Null(Carried("Paper"));
		Play("look Drawer Key 2", "look Drawer 2", "look Paper 2");
		AssertSaidInOrder("It worked!!", "(sound: paper)", "Its a series of number...what does it mean?");
		Assert.NotNull(Carried("Paper"));
	}

	[Fact]
	public void PaintIsCarriedUprightAndSplashesTheWall()
	{
		PlayTutorial();
		Assert.Null(GameObject.Find("Blood Text"));
		Play("look Paint 2", "turn 60 1");
		// After a 60 degree head turn the carried paint keeps the x of 270 it was built with; the
		// 2 is the number of decimal places.
		Assert.Equal(270, Carried("Paint").transform.eulerAngles.x, 2);
		Play("look Door 2", "look Wall 2");
		Assert.True(GameObject.Find("Paint Splite").particleEmitter.emit);
		Assert.Null(GameObject.Find("Paint").transform.FindChild("Surface"));
		Play("look Blood Text 2");
		AssertSaidInOrder("A can of paint... what can i do with it...", "//paint", "(sound: paint)", "Theres some number appear on the wall...");
	}

	[Fact]
	public void SafeLockRollsWheelsOpensOnTheRightCombinationAndClosesWhenLookingAway()
	{
		PlayTutorial();
		Play("look Safe 2");
		Assert.NotNull(GameObject.Find("Safe Lock"));
		Play("look Door 2");
		Assert.Null(GameObject.Find("Safe Lock"));
		OpenSafe();
		AssertSaidInOrder("A safe!!! I need some password to unlock it...", "This door is locked, I need to find the key to unlock it",
			"A safe!!! I need some password to unlock it...", "(sound: roll)", "Yes!!! The password combination is correct!!!", "(sound: safe)");
		Assert.Null(GameObject.Find("Safe Lock"));
		Assert.InRange(GameObject.Find("Safe").transform.eulerAngles.y, 260, 270);
		Assert.True(GameObject.Find("Door Key").collider.enabled);
	}

	[Fact]
	public void WrongCombinationLeavesTheSafeShut()
	{
		PlayTutorial();
		Play("look Safe 2", "look NumberRoll 0 1.5", "look NumberRoll 5 1.5");
		Assert.Equal(1, GameObject.Find("NumberRoll 0").GetComponent<NumRollInfo>().currentNumber);
		Assert.DoesNotContain("Yes!!!", output.ToString());
		Assert.True(GameObject.Find("Safe").collider.enabled);
		Assert.False(GameObject.Find("Door Key").collider.enabled);
	}

	[Fact]
	public void WheelReadsOneToNineThenZeroOnSuccessiveRolls()
	{
		GameObject wheel = new GameObject("Wheel");
		wheel.transform.localRotation = Quaternion.Euler(270, 18, 0);
		wheel.AddComponent<AudioSource>();
		NumRollInfo info = wheel.AddComponent<NumRollInfo>();
		info.roll = new AudioClip();
		// Ten rolls read 1 to 9, then 0, as roll % 10 gives 0 for the tenth; 0.1 s is five frames,
		// enough for one roll to finish.
		for (int roll = 1; roll <= 10; roll++)
		{
			info.rotating = true;
			Play("wait 0.1");
			Assert.False(info.rotating);
			Assert.Equal(roll % 10, info.currentNumber);
		}
	}

	[Fact]
	public void DoorKeyOpensTheDoorAndMenuLoadsFiveSecondsLater()
	{
		PlayTutorial();
		OpenSafe();
		Play("look Door Key 2", "look Drawer 2", "look Door 1.1", "wait 3.5");
		AssertSaidInOrder("(sound: safe)", "(sound: key)", "Another key... is it the one that could set me free?",
			"This must be the door key", "(sound: door)");
		Assert.InRange(GameObject.Find("Door").transform.eulerAngles.y, 170, 180);
		Assert.True(GameObject.Find("White").renderer.material.color.a > 0.5f);
		// Only the output after the door sound is searched, so the Menu banner from the test's
		// start does not count.
		Assert.DoesNotContain("-- level Menu --", output.ToString().Substring(output.ToString().IndexOf("(sound: door)")));
		Play("wait 1.5");
		AssertSaidInOrder("(sound: door)", "-- level Menu --");
	}

	[Fact]
	public void LookingDownDropsTheCarriedCopyAndPutsTheOriginalBack()
	{
		PlayTutorial();
		Play("look Drawer Key 2");
		Assert.NotNull(GameObject.Find("Drawer Key").transform.parent);
		Play("look down 1.1");
		// Looking down gives the carried copy a DiscardObject and puts the original back without a
		// parent; a second later the copy is gone.
		Assert.NotNull(Carried("Drawer Key").GetComponent("DiscardObject"));
		Assert.Null(GameObject.Find("Drawer Key").transform.parent);
		Play("wait 1");
		Assert.Null(Carried("Drawer Key"));
		AssertSaidInOrder("A key!!! lets see what it can unlock...", "(sound: key)");
	}
}
