/*
 * Stand-in for the scene files Menu and TheRoom, which are not written: builds the objects that the
 * scripts find by name, with the colliders, components and public fields that the Inspector would
 * fill. The player stands at the origin; a look at an object hits it first, and the selectable
 * objects stand more than 30 degrees apart, but for what lies in or on another: the Paper in the
 * Drawer, the Door Key in the Safe, the Blood Text on the Wall and the wheels on the Safe Lock.
 */
using UnityEngine;

public class Scenes
{
	public static void Register()
	{
		Application.levels["Menu"] = MenuScene;
		Application.levels["TheRoom"] = RoomScene;
	}

	static GameObject Make(string name, string tag, float x, float y, float z, float radius)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, y, z);
		if (radius > 0)
			made.AddComponent<Collider>().radius = radius;
		return made;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static GameObject Player()
	{
		GameObject player = Make("Main Camera", "MainCamera", 0, 0, 0, 0);
		player.AddComponent<Camera>();
		player.AddComponent<AudioSource>();
		player.AddComponent<SelectObject>();
		return player;
	}

	public static void MenuScene()
	{
		Player().AddComponent<Menu>().loadAudio = Clip("load");
		Make("Start", "Object", -1, 0, 3, 0.3f);
		Make("Exit", "Object", 1, 0, 3, 0.3f);
		GameObject blank = Make("Blank", "Untagged", 0, 0, 0, 0);
		blank.AddComponent<GUITexture>().enabled = false;
		blank.guiTexture.color = new Color(0, 0, 0, 0);
		blank.AddComponent<ChangeColor_GUITexture>().endColor = new Color(0, 0, 0, 1);
		blank.AddComponent<FixSize>();
	}

	public static void RoomScene()
	{
		GameObject player = Player();
		GameObject text = Make("Tutorial Text", "Untagged", 0, 0, 0, 0);
		text.AddComponent<GUIText>();
		text.AddComponent<FadeText>();
		text.AddComponent<ChangeColor_GUIText>().endColor = new Color(1, 1, 1, 0);
		GUIText description = Make("Description", "Untagged", 0, 0, 0, 0).AddComponent<GUIText>();
		GUITexture textBG = Make("Text BG", "Untagged", 0, 0, 0, 0).AddComponent<GUITexture>();

		Tutorial tutorial = player.AddComponent<Tutorial>();
		tutorial.description = description;
		tutorial.tutorialText = text.guiText;
		tutorial.textBG = textBG;
		tutorial.key = Clip("key");
		PlayerUpdate room = player.AddComponent<PlayerUpdate>();
		room.description = description;
		room.textBG = textBG;
		room.key = tutorial.key;
		room.paintSplite = Clip("paint");
		room.paper = Clip("paper");
		room.door = Clip("door");
		room.drawer = Clip("drawer");
		room.safe = Clip("safe");

		Make("Door", "Object", 3, 0, 0, 0.6f).transform.eulerAngles = new Vector3(0, 270, 0);
		Make("Drawer", "Object", -1.6f, -0.4f, 2.4f, 0.3f);
		Make("Paper", "Object", -1.6f, -0.4f, 1.9f, 0.15f);
		Make("Drawer Key", "Object", 2, -0.4f, -2, 0.15f);
		GameObject paint = Make("Paint", "Object", -2, -0.5f, -2, 0.2f);
		paint.transform.eulerAngles = new Vector3(270, 0, 0);
		Make("Surface", "Untagged", -2, -0.4f, -2, 0).transform.parent = paint.transform;
		Make("Paint Splite", "Untagged", -2.9f, 0, 0, 0).AddComponent<ParticleEmitter>();
		Make("Wall", "Object", -3, 0, 0, 0.8f);
		Make("Blood Text", "Object", -2.8f, 0.2f, 0, 0.3f);
		Make("Safe", "Object", 0, -0.3f, -3, 0.5f).transform.eulerAngles = new Vector3(0, 315, 0);
		Make("Door Key", "Object", 0, -0.3f, -2.7f, 0.1f);
		GameObject safeLock = Make("Safe Lock", "Untagged", 0, 0, 0, 0);
		for (int count = 0; count < 6; count++)
		{
			GameObject wheel = Make("NumberRoll " + count, "Object", 0, 0, 0, 0.02f);
			wheel.transform.parent = safeLock.transform;
			wheel.transform.localPosition = new Vector3((count - 2.5f) * 0.06f, 0, 0);
			wheel.transform.localRotation = Quaternion.Euler(270, 18, 0);
			wheel.AddComponent<AudioSource>();
			wheel.AddComponent<NumRollInfo>().roll = Clip("roll");
		}
		foreach (string name in new string[] { "Blank", "White" })
		{
			GameObject fade = Make(name, "Untagged", 0, 0, 0, 0);
			fade.AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
			fade.AddComponent<ChangeColor>().endColor = new Color(1, 1, 1, 1);
		}
	}
}
