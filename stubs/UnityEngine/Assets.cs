// Stands in for the Unity engine's asset and built-in component types: they keep the state the code sets and draw nothing.
using System;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, DXT1 = 10, DXT5 = 12, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34 }
	public enum ParticleSystemSimulationSpace { Local, World }

	public class Texture : Object
	{
		public virtual int width { get; set; } = 2;
		public virtual int height { get; set; } = 2;
	}

	public class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>Reads the size of a PNG; other data leaves the texture as it is.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			}
			return true;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new shader under the name asked for, where Unity returns null for a
		/// name it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
		public int renderQueue { get; set; } = -1;
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; renderQueue = source.renderQueue; name = source.name; }
	}

	public class AudioClip : Object { }

	public class RuntimeAnimatorController : Object { }
	public class ScriptableObject : Object { }

	public class Renderer : Component
	{
		Material own;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
		public Material material
		{
			get { if (own == null) own = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial); return own; }
			set { own = value; sharedMaterial = value; }
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		/// <summary>The box in world space, as an axis-aligned min and max.</summary>
		internal Vector3[] WorldBounds()
		{
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 c = transform.TransformPoint(new Vector3((i & 1) == 0 ? -size.x / 2 : size.x / 2, (i & 2) == 0 ? -size.y / 2 : size.y / 2, (i & 4) == 0 ? -size.z / 2 : size.z / 2));
				min = Vector3.Min(min, c);
				max = Vector3.Max(max, c);
			}
			return new[] { min, max };
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 1;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		/// <summary>Orthographic projection of a screen point (pixels) onto the camera's plane; the camera's scale plays no part.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
		}
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
	}

	/// <summary>The legacy animation component: there are no clips here, so a clip played ends at once.</summary>
	public class Animation : Behaviour
	{
		public bool Play() { return false; }
		public bool Play(string animation) { return false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing is heard, and isPlaying stays true until Pause, where Unity clears it once a
		/// clip that does not loop has ended.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isStopped { get { return !isPlaying; } }
		public ParticleSystemSimulationSpace simulationSpace { get; set; }
		public float startSize { get; set; } = 1;
		public float startSpeed { get; set; } = 5;
		public void Play() { Play(true); }
		/// <summary>
		/// isPlaying stays true from here on, where Unity stops a system that does not loop at the
		/// end of its duration.
		/// </summary>
		public void Play(bool withChildren) { isPlaying = true; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = true; }
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
