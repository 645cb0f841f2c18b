// Stand-in for UnityEngine renderers (Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer, TrailRenderer, TextMesh), MeshFilter and Light: data holders.
using System;

namespace UnityEngine.Rendering
{
	public enum AmbientMode { Skybox = 0, Trilight = 1 }
}

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	/// <summary>Base of the renderers: visibility and materials as state.</summary>
	public class Renderer : Component
	{
		private Material[] m_SharedMaterials = new Material[0];
		private bool m_MaterialInstanced;

		#region State
		public bool enabled { get; set; } = true;

		/// <summary>The world box: the local bounds carried by the transform (a point at the position by default).</summary>
		public Bounds bounds
		{
			get
			{
				Bounds tmpLocal = this.LocalBounds;
				Transform tmpTransform = this.transform;
				if (tmpTransform == null)
					return tmpLocal;
				// Rotation is not applied to the size here, so a turned object keeps its unrotated
				// extents, whereas Unity's bounds is the world-aligned box around the rotated
				// shape.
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
		#endregion
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Bounds localBounds { get; set; }

		internal override Bounds LocalBounds { get { return this.sharedMesh != null ? this.sharedMesh.bounds : this.localBounds; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		internal override Bounds LocalBounds { get { return this.sprite != null ? this.sprite.bounds : new Bounds(); } }
	}

	public sealed class LineRenderer : Renderer
	{
		private Vector3[] m_Positions = new Vector3[2];

		public int positionCount
		{
			get { return this.m_Positions.Length; }
			set { Array.Resize(ref this.m_Positions, Math.Max(0, value)); }
		}

		public void SetPositions(Vector3[] pPositions)
		{
			int tmpCount = Math.Min(pPositions.Length, this.m_Positions.Length);
			Array.Copy(pPositions, this.m_Positions, tmpCount);
		}
	}

	public sealed class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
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
	}

	/// <summary>A light (nothing is lit).</summary>
	public sealed class Light : Behaviour
	{
	}
}
