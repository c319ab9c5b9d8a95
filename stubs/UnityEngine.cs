// A plain stand-in for the Unity engine, not the engine: only what src/ and the example call. No
// physics simulation, rotation or rendering; the host feeds Input and Time and calls Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Max(0.0f, Math.Min(1.0f, t));
			return a + (b - a) * t;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public class Object
	{
		// Lets scripts test a component for presence: a missing one is null, and null is false.
		public static implicit operator bool(Object o)
		{
			return (object)o != null;
		}
	}

	public class GameObject : Object
	{
		// The scene: every game object made so far, in the order they were made.
		public static List<GameObject> scene = new List<GameObject>();
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject()
		{
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T) return (T)component;
			}
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
		public Collider collider { get { return gameObject.collider; } }

		// This object first, then its children in the order they were parented, depth first.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in gameObject.components)
			{
				if (component is T) found.Add((T)component);
			}
			foreach (Transform child in transform.children) found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Transform : Component
	{
		// Offset from the parent, or the world position when there is none, so children follow it.
		Vector3 localPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		// No rotation is kept, so a direction stays as it is.
		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
		}
	}

	public class MonoBehaviour : Component
	{
		bool started;
		List<IEnumerator> routines = new List<IEnumerator>();

		// Runs the routine at once up to its first yield; Frame steps it after that.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add(routine);
		}

		// One frame: Start once before a behaviour's first Update, Update on every behaviour, then
		// one step of every running coroutine. Start and Update may be private, so they go by name.
		public static void Frame()
		{
			// Routines started in this frame, in Start, Update or another routine, wait for the next.
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			List<IEnumerator[]> running = new List<IEnumerator[]>();
			foreach (GameObject gameObject in GameObject.scene)
			{
				foreach (Component component in gameObject.components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour == null) continue;
					behaviours.Add(behaviour);
					running.Add(behaviour.routines.ToArray());
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("Update");
			for (int i = 0; i < behaviours.Count; i++)
			{
				foreach (IEnumerator routine in running[i])
				{
					if (!routine.MoveNext()) behaviours[i].routines.Remove(routine);
				}
			}
		}

		void Call(string name)
		{
			MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, null);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	// Fed by the host each frame.
	public static class Input
	{
		public static List<string> buttonsHeld = new List<string>();
		public static List<string> keysDown = new List<string>();
		public static Vector3 mousePosition;

		public static bool GetButton(string name)
		{
			return buttonsHeld.Contains(name);
		}

		public static bool GetKeyDown(string name)
		{
			return keysDown.Contains(name);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
	}

	public class Camera : Component
	{
		public static Camera mainCamera;

		// A plain mapping: from the camera moved by the screen point's x and y, along +z.
		public Ray ScreenPointToRay(Vector3 screenPoint)
		{
			Ray ray = new Ray();
			ray.origin = transform.position + new Vector3(screenPoint.x, screenPoint.y, 0);
			ray.direction = Vector3.forward;
			return ray;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest collider that the ray meets within maxDistance, not one that it starts inside.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject gameObject in GameObject.scene)
			{
				Collider collider = gameObject.collider;
				if (!collider) continue;
				Vector3 c = gameObject.transform.position - ray.origin;
				Vector3 d = ray.direction;
				float along = c.x * d.x + c.y * d.y + c.z * d.z;
				float inside = collider.radius * collider.radius - (c.x * c.x + c.y * c.y + c.z * c.z - along * along);
				if (inside < 0) continue;
				float distance = along - (float)Math.Sqrt(inside);
				if (distance >= 0 && distance <= nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider;
		}

		// There is no collision simulation, so the pair is only recorded.
		public static void IgnoreCollision(Collider a, Collider b)
		{
			a.ignored.Add(b);
			b.ignored.Add(a);
		}
	}

	// A sphere of this radius around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
		public List<Collider> ignored = new List<Collider>();
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class GUIText : Component
	{
		public string text;
	}
}
