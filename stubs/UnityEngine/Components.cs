// Engine stand-in: the built-in components the game's scripts use (camera, 2D colliders, renderers, textures, audio, animator). Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
	// An orthographic camera showing 10 world units from the bottom of the screen to the top.
	public class Camera : Behaviour
	{
		/// <summary>
		/// This stub fixes the scale at 10 units per 720 pixels whatever the screen size, whereas
		/// Unity derives an orthographic camera's scale from its orthographicSize and the screen's
		/// pixel height.
		/// </summary>
		const float UnitsPerPixel = 10f / 720f;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Vector3 ScreenToWorldPoint(Vector3 position) => ScreenToWorld(position, transform.position);

		// Fills the target texture with the background colour: a renderer is not rebuilt.
		public void Render()
		{
			if (targetTexture != null)
				Array.Fill(targetTexture.pixels, backgroundColor);
		}

		static Vector3 ScreenToWorld(Vector3 p, Vector3 at) => new Vector3(at.x + (p.x - Screen.width / 2f) * UnitsPerPixel, at.y + (p.y - Screen.height / 2f) * UnitsPerPixel, at.z + p.z);
		internal static Vector3 ScreenToWorld(Vector3 p) => ScreenToWorld(p, main?.transform.position ?? Vector3.zero);
		internal static Vector3 WorldToScreen(Vector3 w)
		{
			var at = main?.transform.position ?? Vector3.zero;
			return new Vector3((w.x - at.x) / UnitsPerPixel + Screen.width / 2f, (w.y - at.y) / UnitsPerPixel + Screen.height / 2f, 0);
		}
	}

	// An axis-aligned box at the transform's position, scaled by its lossyScale.
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		internal virtual Vector2 Size => new Vector2(0, 0);

		(float minX, float minY, float maxX, float maxY) Box()
		{
			Vector3 s = transform.lossyScale, p = transform.position;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y, hw = Math.Abs(Size.x * s.x) / 2, hh = Math.Abs(Size.y * s.y) / 2;
			return (cx - hw, cy - hh, cx + hw, cy + hh);
		}

		public bool OverlapPoint(Vector2 point)
		{
			var b = Box();
			return enabled && go.activeInHierarchy && point.x >= b.minX && point.x <= b.maxX && point.y >= b.minY && point.y <= b.maxY;
		}

		internal bool Overlaps(Collider2D other)
		{
			var a = Box();
			var b = other.Box();
			return a.minX <= b.maxX && b.minX <= a.maxX && a.minY <= b.maxY && b.minY <= a.maxY;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size => size;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public Material material { get; } = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public enum TextureFormat { RGB24, RGBA32 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	// Pixels are kept row by row from the bottom, as in the engine.
	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		readonly TextureFormat format;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			pixels = new Color[width * height];
		}
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Color[] GetPixels() => (Color[])pixels.Clone();
		public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);
		public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels[y * width + x] = color;
		}
		/// <summary>
		/// Does nothing in this stub, as pixels are read straight from the array; in Unity, Apply
		/// uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }

		/// <summary>
		/// With no active RenderTexture this stub throws, whereas Unity then reads from the screen.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			var from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, from.pixels[((int)source.y + y) * from.width + (int)source.x + x]);
		}

		public byte[] EncodeToPNG()
		{
			int channels = format == TextureFormat.RGB24 ? 3 : 4;
			var data = new byte[width * height * channels];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					var c = pixels[(height - 1 - y) * width + x];
					var values = new[] { c.r, c.g, c.b, c.a };
					for (int k = 0; k < channels; k++)
						data[(y * width + x) * channels + k] = (byte)Math.Round(Math.Clamp(values[k], 0f, 1f) * 255);
				}
			using var stream = new MemoryStream();
			new ImageWriter().WritePng(data, width, height, channels == 3 ? ColorComponents.RedGreenBlue : ColorComponents.RedGreenBlueAlpha, stream);
			return stream.ToArray();
		}
	}

	public class RenderTexture : Texture
	{
		internal readonly Color[] pixels;
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	// Plays nothing: a clip counts as playing until Stop or, unless looping, until its length has passed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		AudioClip playing;
		float playedAt;
		public bool isPlaying => playing != null && (loop || Engine.realTime - playedAt < playing.length);
		public void Play()
		{
			playing = clip;
			playedAt = Engine.realTime;
		}
		public void Stop() => playing = null;
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	// No clip plays: a method "called by animation" is called by the host with SendMessage.
	public class Animator : Behaviour
	{
		Dictionary<string, int> parameters = new Dictionary<string, int>();
		/// <summary>
		/// Any name is stored in this stub; Unity warns and ignores a parameter its controller does
		/// not define.
		/// </summary>
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out int value) ? value : 0;
		internal void CopyParameters() => parameters = new Dictionary<string, int>(parameters);
	}

	public class ParticleSystem : Component { }
}
