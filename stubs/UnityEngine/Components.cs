/*
 * Stand-in for the Unity engine, a host that is not here: the components that the scripts use,
 * the raycast and the main camera. What a player would see or hear is a line on standard output.
 */
using System;
using System.Linq;

namespace UnityEngine
{
	// A sphere of radius around the object's position.
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public Material material = new Material();
		private string shown;

		public string text
		{
			get { return shown; }
			set
			{
				shown = value;
				Console.WriteLine(gameObject.name + ": " + value);
			}
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public Rect pixelInset;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("(sound: " + clip.name + ")");
		}
	}

	public class Camera : Behaviour
	{
		public float pixelWidth = 1024;
		public float pixelHeight = 768;

		// The camera on the active object tagged MainCamera.
		public static Camera main
		{
			get { return GameObject.all.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		// Through that pixel, with a view of 60 degrees from top to bottom.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float scale = (float)Math.Tan(Math.PI / 6) / (pixelHeight / 2);
			Ray ray;
			ray.origin = transform.position;
			ray.direction = transform.rotation * new Vector3((position.x - pixelWidth / 2) * scale, (position.y - pixelHeight / 2) * scale, 1);
			return ray;
		}
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object along the ray, within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 along = direction * (1 / direction.magnitude);
			float nearest = maxDistance;
			foreach (GameObject o in GameObject.all.Where(g => g.activeInHierarchy))
			{
				Collider collider = o.collider;
				if (collider == null || !collider.enabled)
					continue;
				Vector3 toCentre = o.transform.position - origin;
				float closest = Vector3.Dot(toCentre, along);
				float miss = (toCentre - along * closest).magnitude;
				if (miss > collider.radius)
					continue;
				float distance = closest - (float)Math.Sqrt(collider.radius * collider.radius - miss * miss);
				if (distance < 0 || distance > nearest)
					continue;
				nearest = distance;
				hitInfo.collider = collider;
				hitInfo.point = origin + along * distance;
			}
			return hitInfo.collider != null;
		}
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
