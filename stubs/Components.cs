// Stand-in for the Unity engine's built-in components and assets that the scripts use: Camera,
// Light, Renderer and Material, ParticleSystem, AudioSource, AudioListener, AudioClip, Sprite,
// Texture2D. There is no renderer or sound device here: they keep the state that the scripts set
// and read.
namespace UnityEngine
{
	public enum RenderingPath { Forward, VertexLit }

	public enum TextAnchor { UpperLeft }

	public enum TextureFormat { RGB24 }

	public sealed class Camera : Behaviour
	{
		public RenderingPath renderingPath;

		// The camera of the object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public sealed class Light : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	public sealed class Material
	{
		public Color color = new Color(1f, 1f, 1f);

		public Material() { }
		public Material(Material source) { color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class ParticleSystem : Component
	{
		public Color startColor = new Color(1f, 1f, 1f);
		float playedAt = float.NegativeInfinity;

		public void Play() { playedAt = Time.time; }

		// A blank effect: it counts as playing for one second after Play.
		public bool isPlaying { get { return Time.time - playedAt < 1f; } }
	}

	public class Sprite : Object { }

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1f;
		float playedAt = float.NegativeInfinity;
		bool playing;

		public void Play()
		{
			playing = true;
			playedAt = Time.time;
		}

		public void Stop() { playing = false; }

		public bool isPlaying
		{
			get { return playing && (loop || clip != null && Time.time - playedAt < clip.length); }
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class Texture2D : Object
	{
		public readonly int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		// Nothing is drawn here, so there are no pixels to copy. As in the engine, the screen can
		// only be read once the frame is drawn.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			if (!Engine.inEndOfFrame) Debug.LogError("ReadPixels was called outside the end of a frame");
		}
	}
}
