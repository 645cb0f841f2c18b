// Stand-in for UnityEngine.Camera: settings as state and the projection math (viewport, screen and world points).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	[Flags]
	public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

	public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }

	/// <summary>A camera. Nothing is drawn; its projection of points is computed from its transform, field of view and aspect.</summary>
	public sealed class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();
		private float m_Aspect = -1f;

		public Camera() { s_Cameras.Add(this); }

		#region Settings
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public int eventMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }
		public int targetDisplay { get; set; }
		public bool allowHDR { get; set; } = true;
		public bool allowMSAA { get; set; } = true;
		public bool useOcclusionCulling { get; set; } = true;
		public DepthTextureMode depthTextureMode { get; set; }
		public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
		public float[] layerCullDistances { get; set; } = new float[32];
		public bool layerCullSpherical { get; set; }
		public float stereoSeparation { get; set; } = 0.022f;
		public bool stereoEnabled { get { return false; } }

		/// <summary>Width over height of the target (screen or texture) times the viewport rect's.</summary>
		public float aspect
		{
			get
			{
				if (this.m_Aspect > 0f)
					return this.m_Aspect;
				float tmpHeight = this.pixelHeight;
				return tmpHeight > 0f ? this.pixelWidth / tmpHeight : 1f;
			}
			set { this.m_Aspect = value; }
		}

		public void ResetAspect() { this.m_Aspect = -1f; }

		private float TargetWidth { get { return this.targetTexture != null ? this.targetTexture.width : Screen.width; } }
		private float TargetHeight { get { return this.targetTexture != null ? this.targetTexture.height : Screen.height; } }

		public Rect pixelRect
		{
			get { return new Rect(this.rect.x * this.TargetWidth, this.rect.y * this.TargetHeight, this.rect.width * this.TargetWidth, this.rect.height * this.TargetHeight); }
			set { this.rect = new Rect(value.x / this.TargetWidth, value.y / this.TargetHeight, value.width / this.TargetWidth, value.height / this.TargetHeight); }
		}

		public int pixelWidth { get { return (int)this.pixelRect.width; } }
		public int pixelHeight { get { return (int)this.pixelRect.height; } }
		public int scaledPixelWidth { get { return this.pixelWidth; } }
		public int scaledPixelHeight { get { return this.pixelHeight; } }
		public Vector3 velocity { get { return Vector3.zero; } }
		#endregion

		#region Cameras
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera tmpCamera in allCameras)
					if (tmpCamera.CompareTag("MainCamera"))
						return tmpCamera;
				return null;
			}
		}

		public static Camera current { get { return null; } }

		/// <summary>The enabled cameras of active objects.</summary>
		public static Camera[] allCameras
		{
			get
			{
				s_Cameras.RemoveAll(pCamera => pCamera == null);
				return s_Cameras.FindAll(pCamera => pCamera.isActiveAndEnabled).ToArray();
			}
		}

		public static int allCamerasCount { get { return allCameras.Length; } }

		public static int GetAllCameras(Camera[] pCameras)
		{
			Camera[] tmpAll = allCameras;
			int tmpCount = Math.Min(pCameras.Length, tmpAll.Length);
			Array.Copy(tmpAll, pCameras, tmpCount);
			return tmpCount;
		}

		public void Render() { }
		public void CopyFrom(Camera pOther)
		{
			this.fieldOfView = pOther.fieldOfView; this.nearClipPlane = pOther.nearClipPlane; this.farClipPlane = pOther.farClipPlane;
			this.orthographic = pOther.orthographic; this.orthographicSize = pOther.orthographicSize; this.depth = pOther.depth;
			this.cullingMask = pOther.cullingMask; this.clearFlags = pOther.clearFlags; this.backgroundColor = pOther.backgroundColor;
			this.rect = pOther.rect; this.targetTexture = pOther.targetTexture;
		}
		#endregion

		#region Matrices
		/// <summary>World to camera space (the camera looks along -z there, as in the engine).</summary>
		public Matrix4x4 worldToCameraMatrix
		{
			get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(this.transform.position, this.transform.rotation, Vector3.one).inverse; }
		}

		public Matrix4x4 cameraToWorldMatrix { get { return this.worldToCameraMatrix.inverse; } }

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (!this.orthographic)
					return Matrix4x4.Perspective(this.fieldOfView, this.aspect, this.nearClipPlane, this.farClipPlane);
				Matrix4x4 tmpM = Matrix4x4.identity;
				tmpM.m00 = 1f / (this.orthographicSize * this.aspect);
				tmpM.m11 = 1f / this.orthographicSize;
				tmpM.m22 = -2f / (this.farClipPlane - this.nearClipPlane);
				tmpM.m23 = -(this.farClipPlane + this.nearClipPlane) / (this.farClipPlane - this.nearClipPlane);
				return tmpM;
			}
			set { }
		}

		public void ResetProjectionMatrix() { }
		public void ResetWorldToCameraMatrix() { }
		#endregion

		#region Projection
		/// <summary>Half extents of the view at pDepth in front of the camera.</summary>
		private Vector2 HalfExtents(float pDepth)
		{
			float tmpHalfHeight = this.orthographic ? this.orthographicSize : pDepth * (float)Math.Tan(this.fieldOfView * Mathf.Deg2Rad * 0.5f);
			return new Vector2(tmpHalfHeight * this.aspect, tmpHalfHeight);
		}

		/// <summary>Viewport (0..1, z = distance along the view) to world.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 pPosition)
		{
			Vector2 tmpHalf = this.HalfExtents(pPosition.z);
			Vector3 tmpLocal = new Vector3((pPosition.x * 2f - 1f) * tmpHalf.x, (pPosition.y * 2f - 1f) * tmpHalf.y, pPosition.z);
			return this.transform.position + this.transform.rotation * tmpLocal;
		}

		public Vector3 WorldToViewportPoint(Vector3 pPosition)
		{
			Vector3 tmpLocal = Quaternion.Inverse(this.transform.rotation) * (pPosition - this.transform.position);
			Vector2 tmpHalf = this.HalfExtents(tmpLocal.z);
			float tmpX = tmpHalf.x != 0f ? tmpLocal.x / tmpHalf.x : 0f;
			float tmpY = tmpHalf.y != 0f ? tmpLocal.y / tmpHalf.y : 0f;
			if (!this.orthographic && tmpLocal.z < 0f)
			{
				// Behind the camera: the engine's projection mirrors the point.
				tmpX = -tmpX;
				tmpY = -tmpY;
			}
			return new Vector3(tmpX * 0.5f + 0.5f, tmpY * 0.5f + 0.5f, tmpLocal.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 pPosition)
		{
			Rect tmpPixels = this.pixelRect;
			return new Vector3(tmpPixels.width != 0f ? (pPosition.x - tmpPixels.x) / tmpPixels.width : 0f, tmpPixels.height != 0f ? (pPosition.y - tmpPixels.y) / tmpPixels.height : 0f, pPosition.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 pPosition)
		{
			Rect tmpPixels = this.pixelRect;
			return new Vector3(tmpPixels.x + pPosition.x * tmpPixels.width, tmpPixels.y + pPosition.y * tmpPixels.height, pPosition.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 pPosition) { return this.ViewportToWorldPoint(this.ScreenToViewportPoint(pPosition)); }
		public Vector3 WorldToScreenPoint(Vector3 pPosition) { return this.ViewportToScreenPoint(this.WorldToViewportPoint(pPosition)); }

		public Ray ViewportPointToRay(Vector3 pPosition)
		{
			if (this.orthographic)
			{
				Vector3 tmpOrigin = this.ViewportToWorldPoint(new Vector3(pPosition.x, pPosition.y, this.nearClipPlane));
				return new Ray(tmpOrigin, this.transform.forward);
			}
			Vector3 tmpNear = this.ViewportToWorldPoint(new Vector3(pPosition.x, pPosition.y, this.nearClipPlane));
			return new Ray(tmpNear, tmpNear - this.transform.position);
		}

		public Ray ScreenPointToRay(Vector3 pPosition) { return this.ViewportPointToRay(this.ScreenToViewportPoint(pPosition)); }
		#endregion
	}
}
