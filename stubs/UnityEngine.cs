// Stand-in for the Unity engine, which can't run here: only the members that src/, the example and
// the tests call. Nothing is rendered, no scene is loaded; GameObject keeps its components and sends
// them Awake, OnEnable and OnDisable, and SendMessage runs a named method as the engine would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Does nothing here; in Unity it keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject() { transform = new Transform { gameObject = this }; }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			// Only this object's own components get OnEnable or OnDisable; Unity also passes the
			// change down to the children.
			SendMessage(value ? "OnEnable" : "OnDisable");
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			// Awake runs at once here, even on an inactive object; Unity waits until the object
			// first becomes active.
			send(c, "Awake");
			if (activeSelf) send(c, "OnEnable");
			return c;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray()) send(c, methodName);
		}

		private static void send(Component c, string methodName)
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null); return; }
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// The child is never removed from a former parent, unlike Unity, which moves it.
		/// </summary>
		public void SetParent(Transform parent) { parent.children.Add(this); }
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		public void StopAllCoroutines() { }
	}

	public class SerializeField : Attribute { }

	public static class Random { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static implicit operator Color32(Color c) { return new Color32(toByte(c.r), toByte(c.g), toByte(c.b), toByte(c.a)); }
		private static byte toByte(float f) { return (byte)Math.Round(Math.Clamp(f, 0, 1) * 255); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }

		public static Color32 Lerp(Color32 a, Color32 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t), (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
		}
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class Mesh { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Slider : MonoBehaviour { }

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			private Action listeners;
			public void AddListener(Action call) { listeners += call; }
			public void RemoveAllListeners() { listeners = null; }
			public void Invoke() { if (listeners != null) listeners(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public bool IsActive() { return enabled && gameObject.activeSelf; }
		public virtual void ModifyMesh(Mesh mesh) { }
		public abstract void ModifyMesh(VertexHelper vh);
	}

	// The vertices of a UI element's mesh, as triangles.
	public class VertexHelper
	{
		private List<UIVertex> vertices = new List<UIVertex>();
		public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(vertices); }
		public void Clear() { vertices.Clear(); }
		public void AddUIVertexTriangleStream(List<UIVertex> stream) { vertices.AddRange(stream); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
