// Stand-in for UnityEngine.Camera: settings as state and the projection math (viewport and world points).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A camera. Nothing is drawn; its projection of points is computed from its transform, field of view and aspect.</summary>
	public sealed class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();
		private float m_Aspect = -1f;

		public Camera() { s_Cameras.Add(this); }

		#region Settings
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }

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

		private float TargetWidth { get { return this.targetTexture != null ? this.targetTexture.width : Screen.width; } }
		private float TargetHeight { get { return this.targetTexture != null ? this.targetTexture.height : Screen.height; } }

		public Rect pixelRect
		{
			get { return new Rect(this.rect.x * this.TargetWidth, this.rect.y * this.TargetHeight, this.rect.width * this.TargetWidth, this.rect.height * this.TargetHeight); }
			set { this.rect = new Rect(value.x / this.TargetWidth, value.y / this.TargetHeight, value.width / this.TargetWidth, value.height / this.TargetHeight); }
		}

		public int pixelWidth { get { return (int)this.pixelRect.width; } }
		public int pixelHeight { get { return (int)this.pixelRect.height; } }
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

		/// <summary>The enabled cameras of active objects.</summary>
		public static Camera[] allCameras
		{
			get
			{
				s_Cameras.RemoveAll(pCamera => pCamera == null);
				return s_Cameras.FindAll(pCamera => pCamera.isActiveAndEnabled).ToArray();
			}
		}

		public void Render() { }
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
		#endregion
	}
}
