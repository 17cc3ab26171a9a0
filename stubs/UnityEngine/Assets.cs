// Stand-in for Unity's engine: assets and the engine's own components (renderers, colliders,
// sounds, text meshes, the camera), written from what the game's scripts use. Nothing is drawn or
// played: art and sound are blank placeholders that keep their settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public sealed class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; set; }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			return Host.resources.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public sealed class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;

		// As in Unity, reading material or materials gives this renderer its own copies first.
		void Instance()
		{
			if (instanced)
				return;
			shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m));
			instanced = true;
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])shared.Clone(); }
			set { shared = (Material[])value.Clone(); instanced = false; }
		}

		public Material[] materials
		{
			get { Instance(); return (Material[])shared.Clone(); }
			set { shared = (Material[])value.Clone(); instanced = true; }
		}

		public Material material
		{
			get { Instance(); return shared.Length > 0 ? shared[0] : null; }
			set
			{
				Instance();
				if (shared.Length == 0)
					shared = new Material[1];
				shared[0] = value;
			}
		}
	}

	// A box centred on its object, sized by size times the object's lossy scale; every collider is a trigger.
	public sealed class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 ha = Vector3.Scale(size, transform.lossyScale) / 2, hb = Vector3.Scale(other.size, other.transform.lossyScale) / 2;
			return Math.Abs(a.x - b.x) <= Math.Abs(ha.x) + Math.Abs(hb.x)
				&& Math.Abs(a.y - b.y) <= Math.Abs(ha.y) + Math.Abs(hb.y)
				&& Math.Abs(a.z - b.z) <= Math.Abs(ha.z) + Math.Abs(hb.z);
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add(Host.Pair(collider1, collider2));
		}
	}

	public sealed class AudioSource : Component
	{
		public float pitch = 1f;

		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	// An orthographic camera looking along +z without rotation.
	public sealed class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject candidate in Host.SceneObjects())
					if (candidate.tag == "MainCamera" && candidate.activeInHierarchy && candidate.GetComponent<Camera>() != null)
						return candidate.GetComponent<Camera>();
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x / Screen.width * 2 - 1) * HalfWidth,
				eye.y + (position.y / Screen.height * 2 - 1) * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(((position.x - eye.x) / HalfWidth + 1) / 2 * Screen.width,
				((position.y - eye.y) / orthographicSize + 1) / 2 * Screen.height, position.z - eye.z);
		}
	}
}
