// Plain stand-ins for Unity's assets and rendering, audio, animation and physics components: they keep
// their state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) {
		}

		// Nothing is rendered, so the screen read into the texture is blank and the upload changes nothing.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) {
		}

		public void Apply() {
		}

		// A real PNG of the texture's size, blank (black) pixels.
		public byte[] EncodeToPNG() {
			return Png.Encode(width, height, new byte[width * height * 3]);
		}
	}

	public class Sprite : Object {
		/// <summary>
		/// This is a fixed unit box around the origin here; Unity works out a sprite's bounds from
		/// its rect and pixels per unit.
		/// </summary>
		public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
		public Texture2D texture;
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class TextAsset : Object {
		public string text = string.Empty;

		public TextAsset() {
		}

		public TextAsset(string text) {
			this.text = text;
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>
		/// This material has no link to sharedMaterial here; Unity's material gives the renderer
		/// its own copy of the shared material.
		/// </summary>
		public Material material = new Material();
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		bool playing;

		// The clips played over this source, in order (there is no sound).
		public readonly List<AudioClip> played = new List<AudioClip>();

		/// <summary>
		/// This stays true after Play until Stop or Pause, since no clip ever ends here; in Unity
		/// it turns false when a non-looping clip finishes.
		/// </summary>
		public bool isPlaying {
			get { return playing; }
		}

		public void Play() {
			playing = true;
			played.Add(clip);
		}

		public void Stop() {
			playing = false;
		}

		public void Pause() {
			playing = false;
		}

		public void PlayOneShot(AudioClip clip) {
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			played.Add(clip);
		}
	}

	public class AudioListener : Behaviour {
		public static bool pause;
		public static float volume = 1f;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 1f;
		public bool orthographic = true;

		/// <summary>
		/// No tag is checked here; Unity's main is the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return Object.FindObjectOfType<Camera>(); }
		}

		float Aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		/// <summary>
		/// This works only for an orthographic camera with no rotation, whatever the orthographic
		/// flag says; Unity also projects perspective cameras and applies the camera's rotation.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3(Screen.width / 2f + d.x / (orthographicSize * Aspect) * Screen.width / 2f,
				Screen.height / 2f + d.y / orthographicSize * Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / (Screen.width / 2f) * orthographicSize * Aspect,
				c.y + (p.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize, c.z + p.z);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;
	}

	public class Collider2D : Behaviour {
		public Vector2 offset = Vector2.zero;
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;

		// The box in world space as an axis-aligned rectangle (x, y min and max).
		internal (float x0, float y0, float x1, float y1) WorldRect() {
			Vector3 s = transform.lossyScale;
			Quaternion r = transform.rotation;
			Vector3 p = transform.position;
			float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
			for (int i = 0; i < 4; i++) {
				Vector3 corner = new Vector3((offset.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f)) * s.x,
					(offset.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f)) * s.y, 0f);
				Vector3 w = p + r * corner;
				x0 = Math.Min(x0, w.x);
				y0 = Math.Min(y0, w.y);
				x1 = Math.Max(x1, w.x);
				y1 = Math.Max(y1, w.y);
			}
			return (x0, y0, x1, y1);
		}
	}

	static class RectOverlap {
		const float Slack = 1e-4f;

		internal static bool Overlaps(this (float x0, float y0, float x1, float y1) a, (float x0, float y0, float x1, float y1) b) {
			return a.x0 < b.x1 - Slack && b.x0 < a.x1 - Slack && a.y0 < b.y1 - Slack && b.y0 < a.y1 - Slack;
		}
	}

	public class ConstantForce : Behaviour {
		public Vector3 force;
		public Vector3 relativeForce;
		public Vector3 torque;
		public Vector3 relativeTorque;
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public bool Play() {
			isPlaying = true;
			return true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Animator : Behaviour {
	}

	public static class Resources {
		// Placeholders the host serves by name (the art is not in the repository).
		public static readonly Dictionary<string, Func<Object>> served = new Dictionary<string, Func<Object>>();

		/// <summary>
		/// The type is ignored here; Unity returns only an asset of the given type, or null.
		/// </summary>
		public static Object Load(string path, Type type) {
			return served.TryGetValue(path, out Func<Object> make) ? make() : null;
		}

		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}
	}
}
