// Stand-in for UnityEngine rendering assets (Shader, Material, Texture, Texture2D, RenderTexture, Sprite, Mesh): data holders, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14,
		RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, YUY2 = 21, BC4 = 26, BC5 = 27, BC6H = 24, BC7 = 25,
		DXT1Crunched = 28, DXT5Crunched = 29, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34,
		EAC_R = 41, EAC_R_SIGNED = 42, EAC_RG = 43, EAC_RG_SIGNED = 44, ETC2_RGB = 45, ETC2_RGBA1 = 46, ETC2_RGBA8 = 47, RG16 = 62, R8 = 63
	}

	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }

	public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

	public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

	public enum SpriteMeshType { FullRect = 0, Tight = 1 }

	/// <summary>A shader, known by name only.</summary>
	public sealed class Shader : Object
	{
		private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();
		private static readonly List<string> s_PropertyNames = new List<string>();
		private static readonly HashSet<string> s_GlobalKeywords = new HashSet<string>();

		internal Shader() { }

		public bool isSupported { get { return true; } }
		public int maximumLOD { get; set; } = -1;
		public static int globalMaximumLOD { get; set; } = int.MaxValue;
		public int renderQueue { get { return 2000; } }

		/// <summary>The shader with that name (the same object for the same name).</summary>
		public static Shader Find(string pName)
		{
			if (string.IsNullOrEmpty(pName))
				return null;
			Shader tmpShader;
			if (!s_Shaders.TryGetValue(pName, out tmpShader) || tmpShader == null)
			{
				tmpShader = new Shader();
				tmpShader.name = pName;
				s_Shaders[pName] = tmpShader;
			}
			return tmpShader;
		}

		/// <summary>A stable id for a property name.</summary>
		public static int PropertyToID(string pName)
		{
			int tmpId;
			if (!s_PropertyIds.TryGetValue(pName, out tmpId))
			{
				tmpId = s_PropertyNames.Count;
				s_PropertyNames.Add(pName);
				s_PropertyIds[pName] = tmpId;
			}
			return tmpId;
		}

		internal static string IdToName(int pId) { return pId >= 0 && pId < s_PropertyNames.Count ? s_PropertyNames[pId] : "#" + pId; }

		public static void EnableKeyword(string pKeyword) { s_GlobalKeywords.Add(pKeyword); }
		public static void DisableKeyword(string pKeyword) { s_GlobalKeywords.Remove(pKeyword); }
		public static bool IsKeywordEnabled(string pKeyword) { return s_GlobalKeywords.Contains(pKeyword); }
		public static void SetGlobalFloat(string pName, float pValue) { }
		public static void SetGlobalFloat(int pNameId, float pValue) { }
		public static void SetGlobalColor(string pName, Color pValue) { }
		public static void SetGlobalVector(string pName, Vector4 pValue) { }
		public static void SetGlobalTexture(string pName, Texture pValue) { }
	}

	/// <summary>A material: a shader and the values of its properties.</summary>
	public class Material : Object
	{
		private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();
		private readonly HashSet<string> m_Keywords = new HashSet<string>();

		#region Construction
		public Material(Shader pShader) { this.shader = pShader; }

		public Material(Material pSource)
		{
			this.CopyPropertiesFromMaterial(pSource);
			this.shader = pSource.shader;
			this.name = pSource.name;
			this.renderQueue = pSource.renderQueue;
		}

		public Material(string pContents) { this.shader = Shader.Find("Standard"); }
		#endregion

		#region Properties
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = -1;
		public MaterialGlobalIlluminationFlags globalIlluminationFlags { get; set; }
		public bool enableInstancing { get; set; }
		public int passCount { get { return 1; } }

		public Color color { get { return this.GetColor("_Color"); } set { this.SetColor("_Color", value); } }
		public Texture mainTexture { get { return this.GetTexture("_MainTex"); } set { this.SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return this.GetTextureOffset("_MainTex"); } set { this.SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return this.GetTextureScale("_MainTex"); } set { this.SetTextureScale("_MainTex", value); } }

		public string[] shaderKeywords
		{
			get { return new List<string>(this.m_Keywords).ToArray(); }
			set { this.m_Keywords.Clear(); if (value != null) foreach (string tmpKeyword in value) this.m_Keywords.Add(tmpKeyword); }
		}
		#endregion

		#region Property access
		private T Get<T>(string pName, T pDefault)
		{
			object tmpValue;
			return this.m_Properties.TryGetValue(pName, out tmpValue) && tmpValue is T ? (T)tmpValue : pDefault;
		}

		public bool HasProperty(string pName) { return this.m_Properties.ContainsKey(pName) || pName == "_Color" || pName == "_MainTex"; }
		public bool HasProperty(int pNameId) { return this.HasProperty(Shader.IdToName(pNameId)); }

		public void SetColor(string pName, Color pValue) { this.m_Properties[pName] = pValue; }
		public void SetColor(int pNameId, Color pValue) { this.SetColor(Shader.IdToName(pNameId), pValue); }
		public Color GetColor(string pName) { return this.Get(pName, pName == "_Color" ? Color.white : Color.clear); }
		public Color GetColor(int pNameId) { return this.GetColor(Shader.IdToName(pNameId)); }
		public void SetFloat(string pName, float pValue) { this.m_Properties[pName] = pValue; }
		public void SetFloat(int pNameId, float pValue) { this.SetFloat(Shader.IdToName(pNameId), pValue); }
		public float GetFloat(string pName) { return this.Get(pName, 0f); }
		public float GetFloat(int pNameId) { return this.GetFloat(Shader.IdToName(pNameId)); }
		public void SetInt(string pName, int pValue) { this.SetFloat(pName, pValue); }
		public void SetInt(int pNameId, int pValue) { this.SetFloat(pNameId, pValue); }
		public int GetInt(string pName) { return (int)this.GetFloat(pName); }
		public int GetInt(int pNameId) { return (int)this.GetFloat(pNameId); }
		public void SetVector(string pName, Vector4 pValue) { this.m_Properties[pName] = pValue; }
		public void SetVector(int pNameId, Vector4 pValue) { this.SetVector(Shader.IdToName(pNameId), pValue); }
		public Vector4 GetVector(string pName) { return this.Get(pName, Vector4.zero); }
		public Vector4 GetVector(int pNameId) { return this.GetVector(Shader.IdToName(pNameId)); }
		public void SetTexture(string pName, Texture pValue) { this.m_Properties[pName] = pValue; }
		public void SetTexture(int pNameId, Texture pValue) { this.SetTexture(Shader.IdToName(pNameId), pValue); }
		public Texture GetTexture(string pName) { return this.Get<Texture>(pName, null); }
		public Texture GetTexture(int pNameId) { return this.GetTexture(Shader.IdToName(pNameId)); }
		public void SetTextureOffset(string pName, Vector2 pValue) { this.m_Properties[pName + "_ST.offset"] = pValue; }
		public Vector2 GetTextureOffset(string pName) { return this.Get(pName + "_ST.offset", Vector2.zero); }
		public void SetTextureScale(string pName, Vector2 pValue) { this.m_Properties[pName + "_ST.scale"] = pValue; }
		public Vector2 GetTextureScale(string pName) { return this.Get(pName + "_ST.scale", Vector2.one); }

		public void EnableKeyword(string pKeyword) { this.m_Keywords.Add(pKeyword); }
		public void DisableKeyword(string pKeyword) { this.m_Keywords.Remove(pKeyword); }
		public bool IsKeywordEnabled(string pKeyword) { return this.m_Keywords.Contains(pKeyword); }
		public void SetOverrideTag(string pTag, string pValue) { this.m_Properties["tag:" + pTag] = pValue; }
		public string GetTag(string pTag, bool pSearchFallbacks) { return this.Get("tag:" + pTag, string.Empty); }
		public bool SetPass(int pPass) { return true; }

		public void CopyPropertiesFromMaterial(Material pSource)
		{
			foreach (KeyValuePair<string, object> tmpPair in pSource.m_Properties)
				this.m_Properties[tmpPair.Key] = tmpPair.Value;
			foreach (string tmpKeyword in pSource.m_Keywords)
				this.m_Keywords.Add(tmpKeyword);
		}

		public void Lerp(Material pStart, Material pEnd, float pT)
		{
			this.color = Color.Lerp(pStart.color, pEnd.color, pT);
		}
		#endregion
	}

	[Flags]
	public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4, AnyEmissive = 3 }

	/// <summary>Per-renderer material overrides.</summary>
	public sealed class MaterialPropertyBlock
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public bool isEmpty { get { return this.m_Values.Count == 0; } }
		public void Clear() { this.m_Values.Clear(); }
		public void SetFloat(string pName, float pValue) { this.m_Values[pName] = pValue; }
		public void SetColor(string pName, Color pValue) { this.m_Values[pName] = pValue; }
		public void SetVector(string pName, Vector4 pValue) { this.m_Values[pName] = pValue; }
		public void SetTexture(string pName, Texture pValue) { this.m_Values[pName] = pValue; }
		public float GetFloat(string pName) { object tmpValue; return this.m_Values.TryGetValue(pName, out tmpValue) && tmpValue is float ? (float)tmpValue : 0f; }
		public Color GetColor(string pName) { object tmpValue; return this.m_Values.TryGetValue(pName, out tmpValue) && tmpValue is Color ? (Color)tmpValue : Color.clear; }
	}

	/// <summary>Base of the textures: a size and sampling settings.</summary>
	public class Texture : Object
	{
		protected int m_Width;
		protected int m_Height;

		public virtual int width { get { return this.m_Width; } set { this.m_Width = value; } }
		public virtual int height { get { return this.m_Height; } set { this.m_Height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
		public float mipMapBias { get; set; }
		public Vector2 texelSize { get { return new Vector2(this.m_Width > 0 ? 1f / this.m_Width : 0f, this.m_Height > 0 ? 1f / this.m_Height : 0f); } }
		public static int masterTextureLimit { get { return QualitySettings.masterTextureLimit; } set { QualitySettings.masterTextureLimit = value; } }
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
			this.m_Width = pWidth;
			this.m_Height = pHeight;
			this.format = pFormat;
			this.mipmapCount = pMipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(pWidth, pHeight)), 2)) : 1;
			this.m_Pixels = new Color[Math.Max(0, pWidth * pHeight)];
		}

		private static Texture2D s_White;
		private static Texture2D s_Black;

		public static Texture2D whiteTexture { get { return s_White ?? (s_White = Filled(Color.white)); } }
		public static Texture2D blackTexture { get { return s_Black ?? (s_Black = Filled(Color.black)); } }

		private static Texture2D Filled(Color pColor)
		{
			Texture2D tmpTexture = new Texture2D(4, 4);
			for (int tmpI = 0; tmpI < tmpTexture.m_Pixels.Length; tmpI++)
				tmpTexture.m_Pixels[tmpI] = pColor;
			return tmpTexture;
		}
		#endregion

		#region Pixels
		public TextureFormat format { get; private set; }
		public int mipmapCount { get; private set; }
		public bool isReadable { get { return true; } }
		public override int width { get { return this.m_Width; } set { throw new Exception("Texture2D width can't be set; use Resize"); } }
		public override int height { get { return this.m_Height; } set { throw new Exception("Texture2D height can't be set; use Resize"); } }

		public void SetPixel(int pX, int pY, Color pColor)
		{
			if (pX >= 0 && pX < this.m_Width && pY >= 0 && pY < this.m_Height)
				this.m_Pixels[pY * this.m_Width + pX] = pColor;
		}

		public Color GetPixel(int pX, int pY)
		{
			if (this.m_Width == 0 || this.m_Height == 0)
				return Color.clear;
			pX = Mathf.Clamp(pX, 0, this.m_Width - 1);
			pY = Mathf.Clamp(pY, 0, this.m_Height - 1);
			return this.m_Pixels[pY * this.m_Width + pX];
		}

		public Color GetPixelBilinear(float pU, float pV) { return this.GetPixel((int)(pU * this.m_Width), (int)(pV * this.m_Height)); }
		public Color[] GetPixels() { return (Color[])this.m_Pixels.Clone(); }
		public Color32[] GetPixels32() { return Array.ConvertAll(this.m_Pixels, pC => (Color32)pC); }

		public void SetPixels(Color[] pColors)
		{
			if (pColors == null || pColors.Length != this.m_Pixels.Length)
				throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(pColors, this.m_Pixels, pColors.Length);
		}

		public void SetPixels32(Color32[] pColors) { this.SetPixels(Array.ConvertAll(pColors, pC => (Color)pC)); }

		public bool Resize(int pWidth, int pHeight)
		{
			this.m_Width = pWidth;
			this.m_Height = pHeight;
			this.m_Pixels = new Color[pWidth * pHeight];
			return true;
		}

		public bool Resize(int pWidth, int pHeight, TextureFormat pFormat, bool pHasMipMap)
		{
			this.format = pFormat;
			return this.Resize(pWidth, pHeight);
		}

		public void Apply() { }
		public void Apply(bool pUpdateMipmaps) { }
		public void Apply(bool pUpdateMipmaps, bool pMakeNoLongerReadable) { }

		/// <summary>Reads from the active render target; nothing is rendered, so the pixels come out clear.</summary>
		public void ReadPixels(Rect pSource, int pDestX, int pDestY)
		{
			for (int tmpY = 0; tmpY < (int)pSource.height; tmpY++)
				for (int tmpX = 0; tmpX < (int)pSource.width; tmpX++)
					this.SetPixel(pDestX + tmpX, pDestY + tmpY, Color.clear);
		}

		public void ReadPixels(Rect pSource, int pDestX, int pDestY, bool pRecalculateMipMaps) { this.ReadPixels(pSource, pDestX, pDestY); }
		#endregion
	}

	/// <summary>A render target.</summary>
	public class RenderTexture : Texture
	{
		private bool m_Created;

		public RenderTexture(int pWidth, int pHeight, int pDepth) : this(pWidth, pHeight, pDepth, RenderTextureFormat.Default) { }
		public RenderTexture(int pWidth, int pHeight, int pDepth, RenderTextureFormat pFormat) { this.m_Width = pWidth; this.m_Height = pHeight; this.depth = pDepth; this.format = pFormat; }
		public RenderTexture(int pWidth, int pHeight, int pDepth, RenderTextureFormat pFormat, RenderTextureReadWrite pReadWrite) : this(pWidth, pHeight, pDepth, pFormat) { }

		public static RenderTexture active { get; set; }
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public int antiAliasing { get; set; } = 1;
		public bool useMipMap { get; set; }
		public bool autoGenerateMips { get; set; } = true;

		public bool Create() { this.m_Created = true; return true; }
		public void Release() { this.m_Created = false; }
		public bool IsCreated() { return this.m_Created; }
		public void DiscardContents() { }

		public static RenderTexture GetTemporary(int pWidth, int pHeight, int pDepthBuffer = 0, RenderTextureFormat pFormat = RenderTextureFormat.Default) { return new RenderTexture(pWidth, pHeight, pDepthBuffer, pFormat); }
		public static void ReleaseTemporary(RenderTexture pTemp) { if (pTemp != null) pTemp.Release(); }
	}

	/// <summary>A rectangle of a texture shown in 2D.</summary>
	public sealed class Sprite : Object
	{
		internal Sprite() { }

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return this.rect; } }
		public Vector2 textureRectOffset { get { return Vector2.zero; } }
		/// <summary>The pivot in pixels from the rect's bottom-left corner.</summary>
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public Vector4 border { get; private set; }
		public bool packed { get { return false; } }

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
		public static Sprite Create(Texture2D pTexture, Rect pRect, Vector2 pPivot, float pPixelsPerUnit) { return Create(pTexture, pRect, pPivot, pPixelsPerUnit, 0u, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D pTexture, Rect pRect, Vector2 pPivot, float pPixelsPerUnit, uint pExtrude) { return Create(pTexture, pRect, pPivot, pPixelsPerUnit, pExtrude, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D pTexture, Rect pRect, Vector2 pPivot, float pPixelsPerUnit, uint pExtrude, SpriteMeshType pMeshType) { return Create(pTexture, pRect, pPivot, pPixelsPerUnit, pExtrude, pMeshType, Vector4.zero); }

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

	/// <summary>Mesh data (vertices, triangles, ...).</summary>
	public sealed class Mesh : Object
	{
		private Vector3[] m_Vertices = new Vector3[0];
		private int[] m_Triangles = new int[0];

		public Mesh() { }

		public Vector3[] vertices { get { return (Vector3[])this.m_Vertices.Clone(); } set { this.m_Vertices = value ?? new Vector3[0]; this.RecalculateBounds(); } }
		public int[] triangles { get { return (int[])this.m_Triangles.Clone(); } set { this.m_Triangles = value ?? new int[0]; } }
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector4[] tangents { get; set; } = new Vector4[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public Bounds bounds { get; set; }
		public int vertexCount { get { return this.m_Vertices.Length; } }
		public int subMeshCount { get; set; } = 1;
		public bool isReadable { get { return true; } }
		public int blendShapeCount { get { return 0; } }

		public void Clear() { this.Clear(true); }

		public void Clear(bool pKeepVertexLayout)
		{
			this.m_Vertices = new Vector3[0];
			this.m_Triangles = new int[0];
			this.normals = new Vector3[0];
			this.uv = new Vector2[0];
			this.colors = new Color[0];
			this.bounds = new Bounds();
		}

		public void RecalculateBounds()
		{
			if (this.m_Vertices.Length == 0)
			{
				this.bounds = new Bounds();
				return;
			}
			Bounds tmpBounds = new Bounds(this.m_Vertices[0], Vector3.zero);
			foreach (Vector3 tmpVertex in this.m_Vertices)
				tmpBounds.Encapsulate(tmpVertex);
			this.bounds = tmpBounds;
		}

		public void RecalculateNormals() { }
		public void RecalculateTangents() { }
		public void MarkDynamic() { }
		public void SetVertices(List<Vector3> pVertices) { this.vertices = pVertices.ToArray(); }
		public void SetTriangles(int[] pTriangles, int pSubmesh) { this.triangles = pTriangles; }
		public void SetTriangles(List<int> pTriangles, int pSubmesh) { this.triangles = pTriangles.ToArray(); }
		public int[] GetTriangles(int pSubmesh) { return this.triangles; }
		public void SetUVs(int pChannel, List<Vector2> pUvs) { if (pChannel == 0) this.uv = pUvs.ToArray(); else this.uv2 = pUvs.ToArray(); }
		public void SetColors(List<Color> pColors) { this.colors = pColors.ToArray(); }
	}
}
