// Stand-in for UnityEngine rendering assets (Shader, Material, Texture, Texture2D, RenderTexture, Sprite, Mesh): data holders, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public enum RenderTextureFormat { Default = 7 }

	public enum SpriteMeshType { Tight = 1 }

	/// <summary>A shader, known by name only.</summary>
	public sealed class Shader : Object
	{
		private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		internal Shader() { }

		/// <summary>The shader with that name (the same object for the same name).</summary>
		public static Shader Find(string pName)
		{
			if (string.IsNullOrEmpty(pName))
				return null;
			Shader tmpShader;
			// Any non-empty name gives a shader here, made on the first request and reused after
			// that, whereas Unity's Shader.Find returns null for a name it doesn't know.
			if (!s_Shaders.TryGetValue(pName, out tmpShader) || tmpShader == null)
			{
				tmpShader = new Shader();
				tmpShader.name = pName;
				s_Shaders[pName] = tmpShader;
			}
			return tmpShader;
		}
	}

	/// <summary>A material: the values of its properties.</summary>
	public class Material : Object
	{
		private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		#region Construction
		/// <summary>
		/// The shader argument is ignored here and the material starts with no properties, whereas
		/// Unity's material keeps the shader it was made with.
		/// </summary>
		public Material(Shader pShader) { }

		public Material(Material pSource)
		{
			this.CopyPropertiesFromMaterial(pSource);
			this.name = pSource.name;
		}
		#endregion

		#region Properties
		public Color color { get { return this.GetColor("_Color"); } set { this.SetColor("_Color", value); } }
		public Texture mainTexture { get { return this.GetTexture("_MainTex"); } set { this.SetTexture("_MainTex", value); } }
		#endregion

		#region Property access
		private T Get<T>(string pName, T pDefault)
		{
			object tmpValue;
			return this.m_Properties.TryGetValue(pName, out tmpValue) && tmpValue is T ? (T)tmpValue : pDefault;
		}

		public void SetColor(string pName, Color pValue) { this.m_Properties[pName] = pValue; }
		public Color GetColor(string pName) { return this.Get(pName, pName == "_Color" ? Color.white : Color.clear); }
		public void SetTexture(string pName, Texture pValue) { this.m_Properties[pName] = pValue; }
		public Texture GetTexture(string pName) { return this.Get<Texture>(pName, null); }

		public void CopyPropertiesFromMaterial(Material pSource)
		{
			foreach (KeyValuePair<string, object> tmpPair in pSource.m_Properties)
				this.m_Properties[tmpPair.Key] = tmpPair.Value;
		}
		#endregion
	}

	/// <summary>Base of the textures: a size.</summary>
	public class Texture : Object
	{
		protected int m_Width;
		protected int m_Height;

		public virtual int width { get { return this.m_Width; } set { this.m_Width = value; } }
		public virtual int height { get { return this.m_Height; } set { this.m_Height = value; } }
	}

	/// <summary>A texture whose pixels are kept in memory.</summary>
	public sealed class Texture2D : Texture
	{
		private Color[] m_Pixels;

		#region Construction
		public Texture2D(int pWidth, int pHeight) : this(pWidth, pHeight, TextureFormat.RGBA32, true) { }
		public Texture2D(int pWidth, int pHeight, TextureFormat pFormat, bool pMipChain) : this(pWidth, pHeight, pFormat, pMipChain, false) { }

		public Texture2D(int pWidth, int pHeight, TextureFormat pFormat, bool pMipChain, bool pLinear)
		{
			// The format, mip chain and linear flag are dropped here, whereas Unity keeps them on
			// the texture.
			this.m_Width = pWidth;
			this.m_Height = pHeight;
			this.m_Pixels = new Color[Math.Max(0, pWidth * pHeight)];
		}

		private static Texture2D s_White;

		public static Texture2D whiteTexture { get { return s_White ?? (s_White = Filled(Color.white)); } }

		private static Texture2D Filled(Color pColor)
		{
			Texture2D tmpTexture = new Texture2D(4, 4);
			for (int tmpI = 0; tmpI < tmpTexture.m_Pixels.Length; tmpI++)
				tmpTexture.m_Pixels[tmpI] = pColor;
			return tmpTexture;
		}
		#endregion

		#region Pixels
		public override int width { get { return this.m_Width; } set { throw new Exception("Texture2D width can't be set; use Resize"); } }
		public override int height { get { return this.m_Height; } set { throw new Exception("Texture2D height can't be set; use Resize"); } }

		public void SetPixel(int pX, int pY, Color pColor)
		{
			if (pX >= 0 && pX < this.m_Width && pY >= 0 && pY < this.m_Height)
				this.m_Pixels[pY * this.m_Width + pX] = pColor;
		}

		/// <summary>
		/// Does nothing here, whereas Unity uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }
		#endregion
	}

	/// <summary>A render target.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture(int pWidth, int pHeight, int pDepth) : this(pWidth, pHeight, pDepth, RenderTextureFormat.Default) { }
		public RenderTexture(int pWidth, int pHeight, int pDepth, RenderTextureFormat pFormat) { this.m_Width = pWidth; this.m_Height = pHeight; }

		public static RenderTexture active { get; set; }

		/// <summary>
		/// Allocates nothing and always returns true here, whereas Unity's Create makes the GPU
		/// surface and returns false when that fails.
		/// </summary>
		public bool Create() { return true; }
	}

	/// <summary>A rectangle of a texture shown in 2D.</summary>
	public sealed class Sprite : Object
	{
		internal Sprite() { }

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>The pivot in pixels from the rect's bottom-left corner.</summary>
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public Vector4 border { get; private set; }

		/// <summary>The local bounds in world units around the pivot.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 tmpSize = new Vector3(this.rect.width / this.pixelsPerUnit, this.rect.height / this.pixelsPerUnit, 0.2f);
				Vector3 tmpCenter = new Vector3((this.rect.width * 0.5f - this.pivot.x) / this.pixelsPerUnit, (this.rect.height * 0.5f - this.pivot.y) / this.pixelsPerUnit, 0f);
				return new Bounds(tmpCenter, tmpSize);
			}
		}

		public static Sprite Create(Texture2D pTexture, Rect pRect, Vector2 pPivot) { return Create(pTexture, pRect, pPivot, 100f, 0u, SpriteMeshType.Tight, Vector4.zero); }

		/// <summary>pPivot is normalised (0..1) within pRect, as the engine takes it.</summary>
		public static Sprite Create(Texture2D pTexture, Rect pRect, Vector2 pPivot, float pPixelsPerUnit, uint pExtrude, SpriteMeshType pMeshType, Vector4 pBorder)
		{
			if (pTexture == null)
				return null;
			Sprite tmpSprite = new Sprite();
			tmpSprite.texture = pTexture;
			tmpSprite.rect = pRect;
			tmpSprite.pivot = new Vector2(pPivot.x * pRect.width, pPivot.y * pRect.height);
			tmpSprite.pixelsPerUnit = pPixelsPerUnit > 0f ? pPixelsPerUnit : 100f;
			tmpSprite.border = pBorder;
			return tmpSprite;
		}
	}

	/// <summary>Mesh data (here only its bounds).</summary>
	public sealed class Mesh : Object
	{
		public Mesh() { }

		public Bounds bounds { get; set; }
	}
}
