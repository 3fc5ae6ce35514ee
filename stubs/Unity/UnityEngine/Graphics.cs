// Stand-in for the Unity engine's textures and meshes, for its renderer (Camera.Render) and for the device's cameras (WebCamTexture).
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat { RGB24, ARGB32, RGBA32 }

	public class Texture : Object
	{
		internal Color[] pixels = new Color[0];
		public virtual int width { get; internal set; }
		public virtual int height { get; internal set; }
		internal void Allocate(int w, int h, Color fill)
		{
			width = w; height = h;
			pixels = new Color[w * h];
			Array.Fill(pixels, fill);
		}
		// Reads the pixel under (u, v), both 0..1 over the whole texture.
		internal Color Sample(float u, float v)
		{
			if (width == 0 || height == 0) return Color.clear;
			return pixels[Math.Min(height - 1, (int)(v * height)) * width + Math.Min(width - 1, (int)(u * width))];
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { Allocate(width, height, Color.white); }
		/// <summary>
		/// The format and mipmap arguments are ignored: every texture here holds Color pixels,
		/// where Unity uses the given format and builds mipmaps.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Color GetPixel(int x, int y) { return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
		}
		/// <summary>
		/// Empty, because SetPixel already writes the pixels that Sample and Camera.Render read;
		/// Unity's Apply uploads the changes to the GPU.
		/// </summary>
		public void Apply() { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			RenderTexture rt = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, rt.pixels[((int)source.y + y) * rt.width + (int)source.x + x]);
		}
		public byte[] EncodeToPNG()
		{
			byte[] rgba = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[(height - 1 - y) * width + x];
					int i = (y * width + x) * 4;
					rgba[i] = Byte(c.r); rgba[i + 1] = Byte(c.g); rgba[i + 2] = Byte(c.b); rgba[i + 3] = Byte(c.a);
				}
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng(rgba, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}
		static byte Byte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255); }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { Allocate(width, height, Color.black); }
	}

	public struct WebCamDevice
	{
		public string name;
		public bool isFrontFacing;
	}

	// The device's cameras: both show the picture named by UNITY_WEBCAM_IMAGE, else a plain grey frame.
	public class WebCamTexture : Texture
	{
		/// <summary>
		/// Always the same two cameras, where Unity lists the device's real ones.
		/// </summary>
		public static WebCamDevice[] devices
		{
			get { return new[] { new WebCamDevice { name = "Front camera", isFrontFacing = true }, new WebCamDevice { name = "Back camera" } }; }
		}
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Always 0, where Unity reports how the camera image is rotated.
		/// </summary>
		public float videoRotationAngle { get { return 0; } }

		/// <summary>
		/// deviceName is ignored, where Unity opens the named camera.
		/// </summary>
		public WebCamTexture(string deviceName)
		{
			string file = Environment.GetEnvironmentVariable("UNITY_WEBCAM_IMAGE");
			if (string.IsNullOrEmpty(file)) { Allocate(640, 480, new Color(0.5f, 0.5f, 0.5f)); return; }
			ImageResult img = ImageResult.FromMemory(File.ReadAllBytes(file), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			Allocate(img.Width, img.Height, Color.clear);
			for (int y = 0; y < img.Height; y++)
				for (int x = 0; x < img.Width; x++)
				{
					int i = ((img.Height - 1 - y) * img.Width + x) * 4;
					pixels[y * img.Width + x] = new Color32(img.Data[i], img.Data[i + 1], img.Data[i + 2], img.Data[i + 3]);
				}
		}
		/// <summary>
		/// Only sets the flag: the pixels never change after construction, where Unity's Play
		/// starts capturing frames.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class Mesh : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	// The renderer: fills the target with the main textures of the active Renderers, then of the active, enabled UITextures, in creation order.
	// A UITexture with a size covers its rectangle on the screen: centred at its position, its size scaled by the UI root (854 UI units are the screen height).
	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
		public static Camera main
		{
			get
			{
				GameObject[] tagged = GameObject.FindGameObjectsWithTag("MainCamera");
				return tagged.Length == 0 ? null : tagged[0].GetComponent<Camera>();
			}
		}

		public void Render()
		{
			RenderTexture rt = targetTexture;
			if (rt == null) return;
			Array.Fill(rt.pixels, Color.black);
			foreach (Component c in Engine.components.ToArray())
				if (c is Renderer r && r.enabled && r.gameObject.activeInHierarchy && !r.gameObject.isPrefab && r.material != null) Draw(rt, r.material.mainTexture, 1, 0, 0, rt.width, rt.height);
			foreach (Component c in Engine.components.ToArray())
				if (c is UITexture u && u.enabled && u.gameObject.activeInHierarchy && !u.gameObject.isPrefab)
				{
					if (u.width <= 0 || u.height <= 0) { Draw(rt, u.mainTexture, u.alpha, 0, 0, rt.width, rt.height); continue; }
					float unit = rt.height / 2f;
					Vector3 centre = u.transform.position, scale = u.transform.lossyScale;
					float w = u.width * scale.x * unit, h = u.height * scale.y * unit;
					Draw(rt, u.mainTexture, u.alpha, rt.width / 2f + centre.x * unit - w / 2, rt.height / 2f + centre.y * unit - h / 2, w, h);
				}
		}

		// Draws tex over the rectangle left, bottom, w, h of the target: over each pixel whose centre lies in it.
		static void Draw(RenderTexture rt, Texture tex, float alpha, float left, float bottom, float w, float h)
		{
			if (tex == null || tex.destroyed) return;
			for (int y = Math.Max(0, (int)Math.Ceiling(bottom - 0.5f)); y < rt.height && y + 0.5f < bottom + h; y++)
				for (int x = Math.Max(0, (int)Math.Ceiling(left - 0.5f)); x < rt.width && x + 0.5f < left + w; x++)
				{
					Color s = tex.Sample((x + 0.5f - left) / w, (y + 0.5f - bottom) / h);
					float a = s.a * alpha;
					Color d = rt.pixels[y * rt.width + x];
					rt.pixels[y * rt.width + x] = new Color(s.r * a + d.r * (1 - a), s.g * a + d.g * (1 - a), s.b * a + d.b * (1 - a), 1);
				}
		}
	}
}
