// Stand-in for the Unity engine's objects (namespace UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and the plain component holders. No physics, drawing or sound:
// Rigidbody, WheelCollider, Camera, Light, Renderer, AudioSource and the textures hold what the game
// sets and reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Copies the object with its children and components, points references inside the copied
		/// hierarchy at the copies, puts the copy in the scene and calls its Awake at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					Remap(c, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Enter(copy);
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, false) { tag = source.tag };
			copy.self = source.self;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			t.position = source.transform.position;
			t.rotation = source.transform.rotation;
			t.localScale = source.transform.localScale;
			t.parent = parent;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and unserialized ones included.
				// Unity's Instantiate copies only serialized fields and leaves the others at their
				// initial values.
				var clone = (Component)c.MemberwiseClone();
				clone.awoken = clone.started = false;
				if (clone is Renderer r) r.own = null;
				copy.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, t, map);
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object m))
						f.SetValue(c, m);
					else if (v is Array a)
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me))
								copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
				}
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool self = true;
		internal bool inScene;
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool enter)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (enter) Engine.Enter(this);
		}

		/// <summary>The object's own active flag; it runs only while its parents are active too.</summary>
		public bool active
		{
			get { return self; }
			set
			{
				if (self == value) return;
				self = value;
				if (value) Engine.Wake(this);
			}
		}

		internal bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is Behaviour b) Engine.Wake(b);
			return c;
		}

		/// <summary>Adds the component class of that name, found among the loaded assemblies.</summary>
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>This object's components of that type first, then its children's in order.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			foreach (Component c in go.components)
				if (c is T t) found.Add(t);
			// Children are searched whether they are active or not, unlike Unity's
			// GetComponentsInChildren<T>(), which by default skips inactive objects.
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		/// <summary>Calls the method of that name on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && Engine.Call(b, methodName, value))
					received = true;
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>The first active object of the loaded scene with that name, else null.</summary>
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }

		/// <summary>
		/// A tag that was never defined gives null here, whereas Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		/// <summary>The old active flag, which is its object's.</summary>
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		public Camera camera { get { return gameObject.camera; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				// Only switching on calls a method here; Unity also calls OnDisable when a
				// behaviour is switched off.
				if (value && awoken && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>World position, rotation and scale, with the parent and children of the hierarchy.</summary>
	public sealed class Transform : Component
	{
		/// <summary>
		/// position is a plain world value, so moving or turning a parent leaves its children in
		/// place, unlike Unity, where children follow.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag;

		/// <summary>The relative force added since the start, as the game asked for it.</summary>
		public Vector3 relativeForce;

		/// <summary>
		/// The force is only summed into relativeForce and velocity never changes, whereas Unity
		/// applies the force to the velocity on the physics step.
		/// </summary>
		public void AddRelativeForce(float x, float y, float z) { relativeForce = relativeForce + new Vector3(x, y, z); }
	}

	public class WheelCollider : Component
	{
		public float rpm, motorTorque, steerAngle;
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.camera != null && o.camera.enabled)
						return o.camera;
				return null;
			}
		}
	}

	public class Light : Behaviour { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		internal Material own;

		/// <summary>This renderer's own material.</summary>
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		/// <summary>
		/// Plays nothing, whereas Unity plays the clip once through this source.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}
}
