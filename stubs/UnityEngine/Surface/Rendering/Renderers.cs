// Stand-in for UnityEngine renderers (Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer, TrailRenderer, TextMesh), MeshFilter and Light: data holders.
using System;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }

	public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }

	public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }

	public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2 }
}

namespace UnityEngine
{
	using UnityEngine.Rendering;

	public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }

	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	public enum LineAlignment { View = 0, Local = 1, TransformZ = 1 }

	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

	public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }

	public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

	/// <summary>Base of the renderers: visibility, materials and sorting as state.</summary>
	public class Renderer : Component
	{
		private Material[] m_SharedMaterials = new Material[0];
		private bool m_MaterialInstanced;

		#region State
		public bool enabled { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
		public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
		public Transform probeAnchor { get; set; }
		public bool allowOcclusionWhenDynamic { get; set; } = true;
		public bool isVisible { get { return this.enabled && this.gameObject != null && this.gameObject.activeInHierarchy; } }
		public bool isPartOfStaticBatch { get { return false; } }
		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(this.transform.position, this.transform.rotation, this.transform.lossyScale); } }
		public Matrix4x4 worldToLocalMatrix { get { return this.localToWorldMatrix.inverse; } }

		/// <summary>The world box: the local bounds carried by the transform (a point at the position by default).</summary>
		public Bounds bounds
		{
			get
			{
				Bounds tmpLocal = this.LocalBounds;
				Transform tmpTransform = this.transform;
				if (tmpTransform == null)
					return tmpLocal;
				Vector3 tmpScale = tmpTransform.lossyScale;
				return new Bounds(tmpTransform.TransformPoint(tmpLocal.center), Vector3.Scale(tmpLocal.size, new Vector3(Math.Abs(tmpScale.x), Math.Abs(tmpScale.y), Math.Abs(tmpScale.z))));
			}
		}

		/// <summary>The bounds in the renderer's own space.</summary>
		internal virtual Bounds LocalBounds
		{
			get
			{
				MeshFilter tmpFilter = this.gameObject != null ? this.GetComponent<MeshFilter>() : null;
				return tmpFilter != null && tmpFilter.sharedMesh != null ? tmpFilter.sharedMesh.bounds : new Bounds();
			}
		}
		#endregion

		#region Materials
		public Material sharedMaterial
		{
			get { return this.m_SharedMaterials.Length > 0 ? this.m_SharedMaterials[0] : null; }
			set
			{
				if (this.m_SharedMaterials.Length == 0)
					this.m_SharedMaterials = new Material[1];
				this.m_SharedMaterials[0] = value;
				this.m_MaterialInstanced = false;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])this.m_SharedMaterials.Clone(); }
			set { this.m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0]; this.m_MaterialInstanced = false; }
		}

		/// <summary>This renderer's own copy of the first material (made on first use, as the engine does).</summary>
		public Material material
		{
			get
			{
				this.InstanceMaterials();
				return this.sharedMaterial;
			}
			set { this.sharedMaterial = value; this.m_MaterialInstanced = true; }
		}

		public Material[] materials
		{
			get { this.InstanceMaterials(); return this.sharedMaterials; }
			set { this.sharedMaterials = value; this.m_MaterialInstanced = true; }
		}

		private void InstanceMaterials()
		{
			if (this.m_MaterialInstanced)
				return;
			this.m_MaterialInstanced = true;
			if (this.m_SharedMaterials.Length == 0)
				this.m_SharedMaterials = new Material[] { new Material(Shader.Find("Standard")) };
			for (int tmpI = 0; tmpI < this.m_SharedMaterials.Length; tmpI++)
				if (this.m_SharedMaterials[tmpI] != null)
				{
					Material tmpCopy = new Material(this.m_SharedMaterials[tmpI]);
					tmpCopy.name = this.m_SharedMaterials[tmpI].name + " (Instance)";
					this.m_SharedMaterials[tmpI] = tmpCopy;
				}
		}

		private MaterialPropertyBlock m_PropertyBlock;
		public void SetPropertyBlock(MaterialPropertyBlock pProperties) { this.m_PropertyBlock = pProperties; }
		public void GetPropertyBlock(MaterialPropertyBlock pDest) { }
		public bool HasPropertyBlock() { return this.m_PropertyBlock != null; }
		#endregion
	}

	public class MeshRenderer : Renderer
	{
		public Mesh additionalVertexStreams { get; set; }
	}

	public class SkinnedMeshRenderer : Renderer
	{
		private float[] m_BlendShapeWeights = new float[0];

		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public SkinQuality quality { get; set; }
		public bool updateWhenOffscreen { get; set; }
		public bool skinnedMotionVectors { get; set; } = true;
		public Bounds localBounds { get; set; }

		internal override Bounds LocalBounds { get { return this.sharedMesh != null ? this.sharedMesh.bounds : this.localBounds; } }

		public void BakeMesh(Mesh pMesh)
		{
			if (this.sharedMesh == null)
				return;
			pMesh.vertices = this.sharedMesh.vertices;
			pMesh.triangles = this.sharedMesh.triangles;
		}

		public float GetBlendShapeWeight(int pIndex) { return pIndex < this.m_BlendShapeWeights.Length ? this.m_BlendShapeWeights[pIndex] : 0f; }

		public void SetBlendShapeWeight(int pIndex, float pValue)
		{
			if (pIndex >= this.m_BlendShapeWeights.Length)
				Array.Resize(ref this.m_BlendShapeWeights, pIndex + 1);
			this.m_BlendShapeWeights[pIndex] = pValue;
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public SpriteDrawMode drawMode { get; set; }
		public Vector2 size { get; set; }
		public SpriteMaskInteraction maskInteraction { get; set; }

		internal override Bounds LocalBounds { get { return this.sprite != null ? this.sprite.bounds : new Bounds(); } }
	}

	public enum SpriteMaskInteraction { None = 0, VisibleInsideMask = 1, VisibleOutsideMask = 2 }

	public sealed class LineRenderer : Renderer
	{
		private Vector3[] m_Positions = new Vector3[2];

		public int positionCount
		{
			get { return this.m_Positions.Length; }
			set { Array.Resize(ref this.m_Positions, Math.Max(0, value)); }
		}

		public bool useWorldSpace { get; set; } = true;
		public bool loop { get; set; }
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public float widthMultiplier { get; set; } = 1f;
		public AnimationCurve widthCurve { get; set; } = AnimationCurve.Constant(0f, 1f, 1f);
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public int numCapVertices { get; set; }
		public int numCornerVertices { get; set; }
		public LineAlignment alignment { get; set; }

		public void SetPosition(int pIndex, Vector3 pPosition) { this.m_Positions[pIndex] = pPosition; }
		public Vector3 GetPosition(int pIndex) { return this.m_Positions[pIndex]; }

		public void SetPositions(Vector3[] pPositions)
		{
			int tmpCount = Math.Min(pPositions.Length, this.m_Positions.Length);
			Array.Copy(pPositions, this.m_Positions, tmpCount);
		}

		public int GetPositions(Vector3[] pPositions)
		{
			int tmpCount = Math.Min(pPositions.Length, this.m_Positions.Length);
			Array.Copy(this.m_Positions, pPositions, tmpCount);
			return tmpCount;
		}
	}

	public sealed class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public float widthMultiplier { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public float minVertexDistance { get; set; } = 0.1f;
		public bool autodestruct { get; set; }
		public bool emitting { get; set; } = true;
		public int numCapVertices { get; set; }
		public int positionCount { get { return 0; } }
		public void Clear() { }
	}

	public class MeshFilter : Component
	{
		private Mesh m_Mesh;
		private bool m_Instanced;

		public Mesh sharedMesh { get { return this.m_Mesh; } set { this.m_Mesh = value; this.m_Instanced = false; } }

		/// <summary>This filter's own copy of the shared mesh (made on first use).</summary>
		public Mesh mesh
		{
			get
			{
				if (!this.m_Instanced)
				{
					this.m_Instanced = true;
					Mesh tmpCopy = new Mesh();
					if (this.m_Mesh != null)
					{
						tmpCopy.name = this.m_Mesh.name + " Instance";
						tmpCopy.vertices = this.m_Mesh.vertices;
						tmpCopy.triangles = this.m_Mesh.triangles;
						tmpCopy.normals = this.m_Mesh.normals;
						tmpCopy.uv = this.m_Mesh.uv;
						tmpCopy.colors = this.m_Mesh.colors;
						tmpCopy.bounds = this.m_Mesh.bounds;
					}
					this.m_Mesh = tmpCopy;
				}
				return this.m_Mesh;
			}
			set { this.m_Mesh = value; this.m_Instanced = true; }
		}
	}

	/// <summary>3D text drawn by a MeshRenderer.</summary>
	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "Hello World";
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public float offsetZ { get; set; }
		public TextAlignment alignment { get; set; }
		public TextAnchor anchor { get; set; }
		public float characterSize { get; set; } = 1f;
		public float lineSpacing { get; set; } = 1f;
		public float tabSize { get; set; } = 4f;
		public bool richText { get; set; } = true;
		public Color color { get; set; } = Color.white;
	}

	/// <summary>A light: its settings as state.</summary>
	public sealed class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float bounceIntensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1f;
		public float shadowBias { get; set; } = 0.05f;
		public float shadowNormalBias { get; set; } = 0.4f;
		public LightRenderMode renderMode { get; set; }
		public int cullingMask { get; set; } = -1;
		public Texture cookie { get; set; }
		public float cookieSize { get; set; } = 10f;
		public Flare flare { get; set; }
		public float colorTemperature { get; set; } = 6570f;
	}

	public sealed class Flare : Object { }
}
