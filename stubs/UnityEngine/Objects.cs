// Stand-in for the Unity engine, not the engine: its objects, components and scene, with only the
// members the lobby scripts call and the few a host needs to set a scene up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();

		/// <summary>
		/// Only a null reference tests false here. In Unity, an object destroyed with
		/// DestroyImmediate also tests false, but here it stays true.
		/// </summary>
		public static implicit operator bool(Object exists) => exists is not null;

		/// <summary>Copies a GameObject and its components into the scene, then sends Awake to its MonoBehaviours.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			scene.Add(copy);
			foreach (var behaviour in copy.components.OfType<MonoBehaviour>())
				behaviour.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) => kept.Add((GameObject)target);

		public static void DestroyImmediate(Object obj)
		{
			scene.Remove((GameObject)obj);
			kept.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Only objects added by Instantiate are in the scene list. Unlike in Unity, a GameObject
		/// made with new is never found.
		/// </summary>
		public static GameObject Find(string name) => scene.Find(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
	}

	public class MonoBehaviour : Component { }
	public class TextMesh : Component { public string text; }
	public class SpriteRenderer : Component { }
	public class Camera : Component { }

	/// <summary>Plays no sound: Play only marks the source as playing.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class Shader : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>Scenes are not written: records the name and clears what DontDestroyOnLoad did not keep.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
			Object.scene.RemoveAll(o => !Object.kept.Contains(o));
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time { public static float deltaTime; }
	public static class Screen { public static int width, height; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
}
