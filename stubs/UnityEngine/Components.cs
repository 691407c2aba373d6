// Stand-in of the Unity 3.x engine (UnityEngine): components and assets as plain data; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool instanced;
		// A blank object of the absent scene has a blank material.
		public Material sharedMaterial
		{
			get { if (shared == null) shared = new Material(Shader.Find("Diffuse")); return shared; }
			set { shared = value; instanced = false; }
		}
		// As Unity: the first use of .material gives this renderer its own copy.
		public Material material
		{
			get
			{
				if (!instanced) {
					shared = (Material)sharedMaterial.CloneObject();
					instanced = true;
				}
				return shared;
			}
			set { shared = value; instanced = true; }
		}
		public Material[] materials
		{
			// This stub gives only one material, unlike Unity, which returns every material of the
			// renderer.
			get { return new Material[] { material }; }
			set { if (value != null && value.Length > 0) material = value[0]; }
		}
		internal override Component CopyTo(GameObject target)
		{
			Renderer r = (Renderer)base.CopyTo(target);
			r.instanced = false;
			return r;
		}
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Collider : Component { public bool enabled = true; }
	public sealed class BoxCollider : Collider { }

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Here mesh gives the shared mesh itself, unlike Unity, which hands each filter its own
		/// copy on first use; so UV edits reach every user of that mesh.
		/// </summary>
		public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
	}

	// Unity's 3D text: where the game's texts go; the host prints them.
	public sealed class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public class ParticleEmitter : Component { public bool emit = true; }

	public sealed class AnimationState
	{
		public float speed = 1;
		public string name;
	}

	// The clips are absent: a clip plays for a short fixed time, then stops.
	public sealed class Animation : Behaviour
	{
		public const float clipLength = 0.5f;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		float endTime = -1;
		public string playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) {
					s = new AnimationState();
					s.name = name;
					states[name] = s;
				}
				return s;
			}
		}

		public bool isPlaying { get { return Time.time < endTime; } }
		public bool Play() { return Play("default"); }
		public bool Play(string name)
		{
			playing = name;
			endTime = Time.time + clipLength;
			return true;
		}
		public void Stop() { endTime = -1; }
		public void Stop(string name) { if (name == playing) endTime = -1; }
		public void AddClip(AnimationClip clip, string name) { AnimationState s = this[name]; }
		internal override Component CopyTo(GameObject target)
		{
			Animation a = (Animation)base.CopyTo(target);
			a.states = new Dictionary<string, AnimationState>();
			return a;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1;
		public int priority = 128;
		bool playing;
		public bool isPlaying { get { return playing && clip != null; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Does nothing here, unlike Unity, which plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class AudioListener : Behaviour { public static bool pause; }

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which gives null for a shader it does
		/// not know.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Copies only shader, colour and main texture here, unlike Unity, which copies all the
		/// properties, texture offset and scale among them.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		public void SetColor(string propertyName, Color c) { if (propertyName == "_Color") color = c; else colors[propertyName] = c; }
		/// <summary>
		/// Names other than _MainTex are ignored here, unlike Unity, which keeps an offset and
		/// scale for each texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
		internal override Object CloneObject()
		{
			Material m = (Material)base.CloneObject();
			m.colors = new Dictionary<string, Color>(colors);
			return m;
		}
	}

	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}

	public sealed class Texture2D : Texture
	{
		public TextureFormat format;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; this.format = format; }
		public void Apply() { }
		public void Compress(bool highQuality) { }
		/// <summary>
		/// Reads no pixels here, unlike Unity, which copies them from the screen.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
	}

	public sealed class AudioClip : Object { }
	public sealed class AnimationClip : Object { }
	public sealed class Font : Object { }
	public sealed class Flare : Object { }
	public sealed class PhysicMaterial : Object { }
	public sealed class TextAsset : Object { }
	public class ScriptableObject : Object { }

	public sealed class AssetBundle : Object
	{
		public Object mainAsset;
		public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects && mainAsset != null) mainAsset.destroyed = true; }
	}

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33 }
	public enum Space { World = 0, Self = 1 }
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
}
