// Stand-in for the Unity engine, which does not run here: only the types and members that the
// scripts call, plus what a caller doing Unity's part needs to build objects and deliver
// collisions. No physics and no rendering: a Rigidbody only sums the torque it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public class Material
	{
		public string name;

		public Material(string name) { this.name = name; }
	}

	public class GameObject
	{
		public string tag;
		private readonly List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Rigidbody rigidbody { get { return (Rigidbody) gameObject.GetComponent(typeof(Rigidbody)); } }

		public Renderer renderer { get { return (Renderer) gameObject.GetComponent(typeof(Renderer)); } }
	}

	public class MonoBehaviour : Component { }

	public class Rigidbody : Component
	{
		/// <summary>The sum of all torque given so far.</summary>
		public Vector3 torque { get; private set; }

		public void AddTorque(Vector3 torque, ForceMode mode) { this.torque += torque; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}
}
