// Stand-in for the Unity engine's scene objects (UnityEngine): game objects, their components
// and transforms. Plain own code written from the game's calls; the engine is not here.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new RectTransform();
			transform.gameObject = this;
		}

		public RectTransform transform { get; }
		public bool activeSelf { get { return active; } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// The attached component of that type (the transform for Transform types), else null.
		public T GetComponent<T>() where T : class
		{
			if (transform is T) { return transform as T; }
			foreach (Component component in components)
			{
				if (component is T) { return component as T; }
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public RectTransform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Rotate(Vector3 euler)
		{
			rotation = rotation * Quaternion.Euler(euler.x, euler.y, euler.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin;
		public Vector2 anchorMax = new Vector2(1, 1);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Camera() { if (main == null) { main = this; } }

		// The first camera made; the host sets it anew when it builds a new scene.
		public static Camera main { get; set; }
	}

	public class HideInInspector : System.Attribute { }
}
