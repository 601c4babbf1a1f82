// Stand-in for the Unity engine: objects, components and behaviours, with only the members that the
// scripts call. Sound, physics and drawing do only what is written here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal double destroyAt = double.MaxValue;

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Clones a GameObject with copies of its components, named NAME(Clone), into the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.components.Clear();
			foreach (Component component in source.components)
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj, float t)
		{
			obj.destroyAt = Time.now + t;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(obj => obj.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal T Get<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public Transform transform { get { return Get<Transform>(); } }
		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public GUITexture guiTexture { get { return Get<GUITexture>(); } }

		/// <summary>
		/// Calls the method of that name, whatever its access, on each MonoBehaviour of this object.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Engine.Call(component, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.Get<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine to its first yield at once; the frame loop resumes it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Start(this, routine);
		}

		public void StartCoroutine(string methodName, object value)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));
		}

		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public sealed class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public sealed class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public Vector3 velocity;

		/// <summary>
		/// An impulse adds force / mass to the velocity; nothing else moves the body.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = new Vector3(velocity.x + force.x / mass, velocity.y + force.y / mass, velocity.z + force.z / mass);
		}
	}

	/// <summary>
	/// There is no sound device: nothing is played.
	/// </summary>
	public sealed class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public sealed class AudioClip : Object
	{
		public float length;
	}

	public sealed class GUIText : Component
	{
		public string text;
	}

	public sealed class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public class Texture : Object
	{
	}

	public class Font : Object
	{
	}
}
