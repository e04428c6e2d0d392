// Plain stand-in for the Unity engine's scene objects and components: only what the scripts in
// src/ and the example call. The engine itself can't run here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>A new scene object copied from the original, with copies of its components,
		/// at the given position.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		/// <summary>The live components of the type, in an array of that element type.</summary>
		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = GameObject.scene.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			System.Array typed = System.Array.CreateInstance(type, found.Length);
			System.Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}

		public static void DestroyImmediate (Object obj) {
			GameObject.scene.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object {
		/// <summary>The live objects of the scene, in the order they joined it.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public string tag;
		public int layer;
		public Transform transform = new Transform();

		public GameObject (string name) {
			this.name = name;
			scene.Add(this);
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>The component whose type has this name.</summary>
		public Component GetComponent (string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return scene.FirstOrDefault(o => o.tag == tag);
		}
	}

	public class Transform {
		public Vector3 position;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)gameObject.GetComponent(typeof(Renderer)); } }
	}

	public class MonoBehaviour : Component {
	}

	/// <summary>A unit box round its object's position, for Physics.Raycast.</summary>
	public class Collider : Component {
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Material : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		/// <summary>The clips played, in order, for the example to show.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot (AudioClip clip) {
			played.Add(clip);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
