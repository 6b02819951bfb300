// Stand-in for Unity's rendering types (Unity is not on this machine): plain state, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new Shader here, even a name no shader has. Unity's Shader.Find returns
		/// null when no shader of that name is found.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		byte[] _encoded;
		public TextureFormat format;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; format = textureFormat; }
		// Reads the size from a PNG or JPEG header and keeps the encoded image (no pixels are decoded here).
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			else if (data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length && data[i] == 0xFF)
				{
					byte m = data[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{ height = (data[i + 5] << 8) | data[i + 6]; width = (data[i + 7] << 8) | data[i + 8]; break; }
					i += 2 + ((data[i + 2] << 8) | data[i + 3]);
				}
			}
			else return false;
			_encoded = data;
			return true;
		}
		// The stand-in keeps the image it was given and hands it back; it doesn't re-encode.
		public byte[] EncodeToPNG() => _encoded;
		public byte[] EncodeToJPG() => _encoded;
		Color[] _pixels;
		/// <summary>
		/// Pixels start as zero colours and LoadImage never fills them, so a loaded image samples
		/// as transparent black until SetPixel writes it. In Unity the decoded image supplies the
		/// pixels. The array is also reallocated, dropping any pixels already set, whenever width
		/// times height changes.
		/// </summary>
		Color[] Pixels => _pixels != null && _pixels.Length == width * height ? _pixels : (_pixels = new Color[width * height]);
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = color; }
		// Bilinear sample at normalized (u, v), repeating at the edges as Unity's default wrap mode does.
		public Color GetPixelBilinear(float u, float v)
		{
			if (width == 0 || height == 0) return new Color(0, 0, 0, 0);
			float fx = u * width - 0.5f, fy = v * height - 0.5f;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color P(int x, int y) => Pixels[((y % height + height) % height) * width + (x % width + width) % width];
			return Color.Lerp(Color.Lerp(P(x0, y0), P(x0 + 1, y0), tx), Color.Lerp(P(x0, y0 + 1), P(x0 + 1, y0 + 1), tx), ty);
		}
		// Nothing is rendered here, so the screen holds no pixels to read.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		/// <summary>
		/// The texture, rect and pivot are ignored and the sprite keeps no reference to them,
		/// unlike Unity's Sprite.Create.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> _props = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; foreach (var kv in source._props) _props[kv.Key] = kv.Value; name = source.name; }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => _props.TryGetValue("_MainTex", out object t) ? (Texture)t : null; set => _props["_MainTex"] = value; }
		public void SetColor(string name, Color value) => _props[name] = value;
		public Color GetColor(string name) => _props.TryGetValue(name, out object c) ? (Color)c : Color.white;
	}

	public class MaterialPropertyBlock
	{
		readonly Dictionary<string, object> _props = new Dictionary<string, object>();
		public void Clear() => _props.Clear();
		public void SetColor(string name, Color value) => _props[name] = value;
		public void SetFloat(string name, float value) => _props[name] = value;
	}

	public class Renderer : Component
	{
		Material[] _shared = new Material[0];
		bool _instanced;
		MaterialPropertyBlock _block;
		/// <summary>
		/// sortingLayerName and sortingLayerID are separate fields here. In Unity, setting either
		/// one updates the other.
		/// </summary>
		public int sortingOrder, sortingLayerID;
		public string sortingLayerName = "Default";
		public Material[] sharedMaterials { get => (Material[])_shared.Clone(); set { _shared = value ?? new Material[0]; _instanced = false; } }
		// As in Unity, reading material(s) gives this renderer its own copies of the shared materials.
		public Material[] materials
		{
			get
			{
				if (!_instanced) { for (int i = 0; i < _shared.Length; i++) if (_shared[i] != null) _shared[i] = new Material(_shared[i]); _instanced = true; }
				return (Material[])_shared.Clone();
			}
			set { _shared = value ?? new Material[0]; _instanced = true; }
		}
		public Material material { get { var m = materials; return m.Length > 0 ? m[0] : null; } set => materials = new[] { value }; }
		public void SetPropertyBlock(MaterialPropertyBlock properties) => _block = properties;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] _positions = new Vector3[0];
		public bool useWorldSpace = true;
		public void SetPositions(Vector3[] positions) => _positions = (Vector3[])positions.Clone();
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		Vector3[] _normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		Bounds _bounds;
		public void Clear() { vertices = new Vector3[0]; _normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { _bounds = default(Bounds); return; }
			Vector3 lo = vertices[0], hi = vertices[0];
			foreach (Vector3 v in vertices) { lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z)); hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z)); }
			_bounds = new Bounds((lo + hi) / 2, hi - lo);
		}
		/// <summary>
		/// Every normal is set to Vector3.back, whatever the triangles are. Unity computes normals
		/// from the triangles.
		/// </summary>
		public void RecalculateNormals() { _normals = new Vector3[vertices.Length]; for (int i = 0; i < _normals.Length; i++) _normals[i] = Vector3.back; }
	}

	/// <summary>
	/// A plain field here, so every reader shares one Mesh. Unity's MeshFilter.mesh getter gives
	/// the filter its own copy of a shared mesh.
	/// </summary>
	public class MeshFilter : Component { public Mesh mesh; }

	public class ParticleSystem : Component
	{
		float _duration = 5f, _simulationSpeed = 1f, _startSizeMultiplier = 1f;
		bool _loop = true, _playing;
		ParticleSystemScalingMode _scalingMode = ParticleSystemScalingMode.Local;
		public MainModule main => new MainModule(this);
		public void Play(bool withChildren = true) { _playing = true; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p._playing = true; }

		public struct MainModule
		{
			readonly ParticleSystem _ps;
			internal MainModule(ParticleSystem ps) { _ps = ps; }
			public float duration { get => _ps._duration; set => _ps._duration = value; }
			public bool loop { get => _ps._loop; set => _ps._loop = value; }
			public float simulationSpeed { get => _ps._simulationSpeed; set => _ps._simulationSpeed = value; }
			public float startSizeMultiplier { get => _ps._startSizeMultiplier; set => _ps._startSizeMultiplier = value; }
			public ParticleSystemScalingMode scalingMode { get => _ps._scalingMode; set => _ps._scalingMode = value; }
		}
	}

	public class ParticleSystemRenderer : Renderer { }

	// Orthographic camera (the game is 2D): viewport/screen/world conversions from its transform, orthographicSize and the screen.
	public class Camera : Behaviour
	{
		float? _aspect;
		public float depth, orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main
		{
			get { foreach (Camera c in Object.FindObjectsOfType<Camera>()) if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c; return null; }
		}
		Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		public float aspect { get => _aspect ?? (pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1f); set => _aspect = value; }
		public Vector3 ViewportToWorldPoint(Vector3 v)
			=> transform.position + transform.rotation * new Vector3((v.x - 0.5f) * 2f * orthographicSize * aspect, (v.y - 0.5f) * 2f * orthographicSize, v.z);
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(l.x / (2f * orthographicSize * aspect) + 0.5f, l.y / (2f * orthographicSize) + 0.5f, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { Rect r = pixelRect; return ViewportToWorldPoint(new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z)); }
		public Vector3 WorldToScreenPoint(Vector3 w) { Rect r = pixelRect; Vector3 v = WorldToViewportPoint(w); return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward);
	}
}
