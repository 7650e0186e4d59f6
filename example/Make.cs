// Helpers for the example host's scene builders: plain code that creates the objects the game's
// scripts find or are given, as a scene file would.
using UnityEngine;

public static class Make
{
	/// <summary>
	/// With a parent, local rotation and scale are reset after parenting, so x, y, z are offsets in
	/// the parent's space; without one they are world coordinates. The tag is set only when one is
	/// given.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0f, string tag = null)
	{
		var g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
			g.transform.localRotation = Quaternion.identity;
			g.transform.localScale = Vector3.one;
		}
		g.transform.localPosition = new Vector3(x, y, z);
		if (tag != null)
			g.tag = tag;
		return g;
	}

	/// <summary>
	/// A trigger box reports overlaps and does not block; the default false gives a solid collider.
	/// </summary>
	public static BoxCollider Box(GameObject g, Vector3 center, Vector3 size, bool trigger = false)
	{
		var box = g.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Buttons get a 2 x 1 collider for touches, default to z -0.5, in front of their parent's
	/// plane, and carry tag Button.
	/// </summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, float z = -0.5f, string tag = "Button")
	{
		GameObject g = Obj(name, parent, x, y, z, tag);
		g.AddComponent<SpriteRenderer>();
		Box(g, Vector3.zero, new Vector3(2f, 1f, 0.2f));
		g.AddComponent<DialogButton>();
		return g;
	}

	public static TextMesh Text(string name, GameObject parent, float x, float y, string text = "")
	{
		TextMesh mesh = Obj(name, parent, x, y).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	public static Camera Cam(string name, GameObject parent, float x, float y, float z, float depth)
	{
		Camera cam = Obj(name, parent, x, y, z).AddComponent<Camera>();
		cam.depth = depth;
		return cam;
	}

	public static AudioSource Sound(string name, GameObject parent)
	{
		return Obj(name, parent, 0f, 0f).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Deactivates and returns the object, so it can be chained into an assignment.
	/// </summary>
	public static GameObject Off(GameObject g)
	{
		g.SetActive(false);
		return g;
	}
}
