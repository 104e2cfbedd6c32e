// A stand-in for the Unity engine: only what the scripts and the example call. Colliders do not turn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public record struct Vector3 (float x, float y, float z)
{
	public static readonly Vector3 zero, up = new (0, 1, 0), down = new (0, -1, 0), left = new (-1, 0, 0), forward = new (0, 0, 1);
	public float this[int i] => i == 0 ? x : i == 1 ? y : z;
	public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public override string ToString () => FormattableString.Invariant ($"({x:F1}, {y:F1}, {z:F1})");
}

public struct Color
{
	/// <summary>
	/// Left at its default of all zeros in this stub, while Unity's white is (1, 1, 1, 1).
	/// </summary>
	public static Color white;
}

public record struct Ray (Vector3 origin, Vector3 direction);

public record struct RaycastHit (Vector3 point, Transform transform, float distance);

public class Component
{
	internal static List<Component> all = new ();
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Component () { all.Add (this); }
}

public class MonoBehaviour : Component { }

public class BoxCollider : Component
{
	public Vector3 size;
}

public class Transform : Component
{
	public Vector3 position;

	public void RotateAround (Vector3 point, Vector3 axis, float angle)
	{
		N.Vector3 v = N.Vector3.Transform (new (position.x - point.x, position.y - point.y, position.z - point.z),
			N.Quaternion.CreateFromAxisAngle (new (axis.x, axis.y, axis.z), angle * MathF.PI / 180));
		position = point + new Vector3 (v.X, v.Y, v.Z);
	}
}

public class GameObject
{
	public string name;
	public Transform transform;

	public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); }

	public T AddComponent<T> () where T : Component, new() => new T { gameObject = this };

	public void SendMessage (string methodName)
	{
		foreach (Component c in Component.all.Where (c => c.gameObject == this))
			c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (c, null);
	}
}

public class Camera : Component
{
	/// <summary>
	/// A plain field that the caller sets here, unlike Unity, where Camera.main is a read-only
	/// property.
	/// </summary>
	public static Camera main;

	// Facing +z, a vertical field of view of 60 degrees, 800x600 pixels.
	public Ray ScreenPointToRay (Vector3 p)
	{
		float t = (float)Math.Tan (Math.PI / 6) / 300;
		return new (transform.position, new ((p.x - 400) * t, (p.y - 300) * t, 1));
	}
}

public static class Physics
{
	public static bool Raycast (Ray ray, out RaycastHit hit)
	{
		hit = RaycastAll (ray).OrderBy (h => h.distance).FirstOrDefault ();
		return hit.transform != null;
	}

	public static RaycastHit[] RaycastAll (Ray ray) => RaycastAll (ray.origin, ray.direction);

	// Every box that the ray enters; a box that holds the origin is not hit.
	public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction)
	{
		List<RaycastHit> hits = new ();
		foreach (BoxCollider box in Component.all.OfType<BoxCollider> ()) {
			Vector3 c = box.transform.position, h = box.size * 0.5f;
			float near = float.MinValue, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float a = (c[i] - h[i] - origin[i]) / direction[i], b = (c[i] + h[i] - origin[i]) / direction[i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			if (near >= 0 && near <= far)
				hits.Add (new (origin + direction * near, box.transform, near));
		}
		return hits.ToArray ();
	}
}

public static class Input
{
	public static Vector3 mousePosition;
	public static bool held, wasHeld;
	/// <summary>
	/// Any button number reads the one held flag here, whereas Unity tracks each mouse button
	/// separately.
	/// </summary>
	public static bool GetMouseButtonDown (int button) => held && !wasHeld;
	public static bool GetMouseButtonUp (int button) => wasHeld && !held;
}

public static class Time
{
	public static float time, deltaTime;
}

public static class Mathf
{
	public static float Abs (float f) => Math.Abs (f);
}

public static class Debug
{
	public static void Log (object message) => Console.WriteLine (message);
	public static void DrawRay (Vector3 start, Vector3 dir, Color color = default) => Console.WriteLine ("DrawRay " + start + " " + dir);
}
