// Stand-in for UnityEngine.Rect, Bounds, Ray, Plane and RangeInt: plain geometry value types.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 2D rectangle given by its minimum corner and its size.</summary>
	[Serializable]
	public struct Rect : IEquatable<Rect>
	{
		[SerializeField] private float m_XMin;
		[SerializeField] private float m_YMin;
		[SerializeField] private float m_Width;
		[SerializeField] private float m_Height;

		#region Construction
		public Rect(float pX, float pY, float pWidth, float pHeight) { this.m_XMin = pX; this.m_YMin = pY; this.m_Width = pWidth; this.m_Height = pHeight; }
		public Rect(Vector2 pPosition, Vector2 pSize) : this(pPosition.x, pPosition.y, pSize.x, pSize.y) { }
		public Rect(Rect pSource) : this(pSource.x, pSource.y, pSource.width, pSource.height) { }

		public static Rect zero { get { return new Rect(0f, 0f, 0f, 0f); } }
		public static Rect MinMaxRect(float pXMin, float pYMin, float pXMax, float pYMax) { return new Rect(pXMin, pYMin, pXMax - pXMin, pYMax - pYMin); }

		public void Set(float pX, float pY, float pWidth, float pHeight) { this = new Rect(pX, pY, pWidth, pHeight); }
		#endregion

		#region Properties
		public float x { get { return this.m_XMin; } set { this.m_XMin = value; } }
		public float y { get { return this.m_YMin; } set { this.m_YMin = value; } }
		public float width { get { return this.m_Width; } set { this.m_Width = value; } }
		public float height { get { return this.m_Height; } set { this.m_Height = value; } }
		public Vector2 position { get { return new Vector2(this.m_XMin, this.m_YMin); } set { this.m_XMin = value.x; this.m_YMin = value.y; } }
		public Vector2 size { get { return new Vector2(this.m_Width, this.m_Height); } set { this.m_Width = value.x; this.m_Height = value.y; } }
		public Vector2 center { get { return new Vector2(this.m_XMin + this.m_Width / 2f, this.m_YMin + this.m_Height / 2f); } set { this.m_XMin = value.x - this.m_Width / 2f; this.m_YMin = value.y - this.m_Height / 2f; } }
		public Vector2 min { get { return new Vector2(this.xMin, this.yMin); } set { this.xMin = value.x; this.yMin = value.y; } }
		public Vector2 max { get { return new Vector2(this.xMax, this.yMax); } set { this.xMax = value.x; this.yMax = value.y; } }
		public float xMin { get { return this.m_XMin; } set { float tmpMax = this.xMax; this.m_XMin = value; this.m_Width = tmpMax - value; } }
		public float yMin { get { return this.m_YMin; } set { float tmpMax = this.yMax; this.m_YMin = value; this.m_Height = tmpMax - value; } }
		public float xMax { get { return this.m_XMin + this.m_Width; } set { this.m_Width = value - this.m_XMin; } }
		public float yMax { get { return this.m_YMin + this.m_Height; } set { this.m_Height = value - this.m_YMin; } }
		#endregion

		#region Queries
		public bool Contains(Vector2 pPoint) { return pPoint.x >= this.xMin && pPoint.x < this.xMax && pPoint.y >= this.yMin && pPoint.y < this.yMax; }
		public bool Contains(Vector3 pPoint) { return this.Contains((Vector2)pPoint); }

		public bool Overlaps(Rect pOther)
		{
			return pOther.xMax > this.xMin && pOther.xMin < this.xMax && pOther.yMax > this.yMin && pOther.yMin < this.yMax;
		}

		public static Vector2 NormalizedToPoint(Rect pRect, Vector2 pNormalized)
		{
			return new Vector2(Mathf.Lerp(pRect.xMin, pRect.xMax, pNormalized.x), Mathf.Lerp(pRect.yMin, pRect.yMax, pNormalized.y));
		}

		public static Vector2 PointToNormalized(Rect pRect, Vector2 pPoint)
		{
			return new Vector2(Mathf.InverseLerp(pRect.xMin, pRect.xMax, pPoint.x), Mathf.InverseLerp(pRect.yMin, pRect.yMax, pPoint.y));
		}

		public static bool operator ==(Rect pA, Rect pB) { return pA.Equals(pB); }
		public static bool operator !=(Rect pA, Rect pB) { return !pA.Equals(pB); }
		public bool Equals(Rect pOther) { return this.x.Equals(pOther.x) && this.y.Equals(pOther.y) && this.width.Equals(pOther.width) && this.height.Equals(pOther.height); }
		public override bool Equals(object pOther) { return pOther is Rect && this.Equals((Rect)pOther); }
		public override int GetHashCode() { return this.x.GetHashCode() ^ (this.width.GetHashCode() << 2) ^ (this.y.GetHashCode() >> 2) ^ (this.height.GetHashCode() >> 1); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", this.x, this.y, this.width, this.height);
		}
		#endregion
	}

	/// <summary>An axis-aligned bounding box.</summary>
	[Serializable]
	public struct Bounds : IEquatable<Bounds>
	{
		[SerializeField] private Vector3 m_Center;
		[SerializeField] private Vector3 m_Extents;

		public Bounds(Vector3 pCenter, Vector3 pSize) { this.m_Center = pCenter; this.m_Extents = pSize * 0.5f; }

		#region Properties
		public Vector3 center { get { return this.m_Center; } set { this.m_Center = value; } }
		public Vector3 size { get { return this.m_Extents * 2f; } set { this.m_Extents = value * 0.5f; } }
		public Vector3 extents { get { return this.m_Extents; } set { this.m_Extents = value; } }
		public Vector3 min { get { return this.m_Center - this.m_Extents; } set { this.SetMinMax(value, this.max); } }
		public Vector3 max { get { return this.m_Center + this.m_Extents; } set { this.SetMinMax(this.min, value); } }
		#endregion

		#region Operations
		public void SetMinMax(Vector3 pMin, Vector3 pMax)
		{
			this.m_Extents = (pMax - pMin) * 0.5f;
			this.m_Center = pMin + this.m_Extents;
		}

		public void Encapsulate(Vector3 pPoint) { this.SetMinMax(Vector3.Min(this.min, pPoint), Vector3.Max(this.max, pPoint)); }

		public void Encapsulate(Bounds pBounds)
		{
			this.Encapsulate(pBounds.center - pBounds.extents);
			this.Encapsulate(pBounds.center + pBounds.extents);
		}

		public void Expand(float pAmount) { this.m_Extents += new Vector3(pAmount, pAmount, pAmount) * 0.5f; }
		public void Expand(Vector3 pAmount) { this.m_Extents += pAmount * 0.5f; }

		public bool Contains(Vector3 pPoint)
		{
			Vector3 tmpMin = this.min, tmpMax = this.max;
			return pPoint.x >= tmpMin.x && pPoint.x <= tmpMax.x && pPoint.y >= tmpMin.y && pPoint.y <= tmpMax.y && pPoint.z >= tmpMin.z && pPoint.z <= tmpMax.z;
		}

		public bool Intersects(Bounds pBounds)
		{
			Vector3 tmpMin = this.min, tmpMax = this.max, tmpOMin = pBounds.min, tmpOMax = pBounds.max;
			return tmpMin.x <= tmpOMax.x && tmpMax.x >= tmpOMin.x && tmpMin.y <= tmpOMax.y && tmpMax.y >= tmpOMin.y && tmpMin.z <= tmpOMax.z && tmpMax.z >= tmpOMin.z;
		}

		public Vector3 ClosestPoint(Vector3 pPoint)
		{
			Vector3 tmpMin = this.min, tmpMax = this.max;
			return new Vector3(Mathf.Clamp(pPoint.x, tmpMin.x, tmpMax.x), Mathf.Clamp(pPoint.y, tmpMin.y, tmpMax.y), Mathf.Clamp(pPoint.z, tmpMin.z, tmpMax.z));
		}

		public float SqrDistance(Vector3 pPoint) { return (this.ClosestPoint(pPoint) - pPoint).sqrMagnitude; }

		/// <summary>Slab test: true when the ray meets the box; pDistance is the entry distance (0 when it starts inside).</summary>
		public bool IntersectRay(Ray pRay, out float pDistance)
		{
			float tmpNear = 0f, tmpFar = float.PositiveInfinity;
			Vector3 tmpMin = this.min, tmpMax = this.max;
			pDistance = 0f;
			for (int tmpI = 0; tmpI < 3; tmpI++)
			{
				float tmpOrigin = pRay.origin[tmpI], tmpDir = pRay.direction[tmpI];
				if (Math.Abs(tmpDir) < 1e-8f)
				{
					if (tmpOrigin < tmpMin[tmpI] || tmpOrigin > tmpMax[tmpI])
						return false;
					continue;
				}
				float tmpT1 = (tmpMin[tmpI] - tmpOrigin) / tmpDir, tmpT2 = (tmpMax[tmpI] - tmpOrigin) / tmpDir;
				if (tmpT1 > tmpT2) { float tmpSwap = tmpT1; tmpT1 = tmpT2; tmpT2 = tmpSwap; }
				tmpNear = Math.Max(tmpNear, tmpT1);
				tmpFar = Math.Min(tmpFar, tmpT2);
				if (tmpNear > tmpFar)
					return false;
			}
			pDistance = tmpNear;
			return true;
		}

		public bool IntersectRay(Ray pRay) { float tmpDistance; return this.IntersectRay(pRay, out tmpDistance); }

		public static bool operator ==(Bounds pA, Bounds pB) { return pA.center == pB.center && pA.extents == pB.extents; }
		public static bool operator !=(Bounds pA, Bounds pB) { return !(pA == pB); }
		public bool Equals(Bounds pOther) { return this.m_Center.Equals(pOther.m_Center) && this.m_Extents.Equals(pOther.m_Extents); }
		public override bool Equals(object pOther) { return pOther is Bounds && this.Equals((Bounds)pOther); }
		public override int GetHashCode() { return this.m_Center.GetHashCode() ^ (this.m_Extents.GetHashCode() << 2); }
		public override string ToString() { return string.Format("Center: {0}, Extents: {1}", this.m_Center, this.m_Extents); }
		#endregion
	}

	/// <summary>A half-line from an origin along a (normalised) direction.</summary>
	public struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Ray(Vector3 pOrigin, Vector3 pDirection) { this.m_Origin = pOrigin; this.m_Direction = pDirection.normalized; }

		public Vector3 origin { get { return this.m_Origin; } set { this.m_Origin = value; } }
		public Vector3 direction { get { return this.m_Direction; } set { this.m_Direction = value.normalized; } }
		public Vector3 GetPoint(float pDistance) { return this.m_Origin + this.m_Direction * pDistance; }
		public override string ToString() { return string.Format("Origin: {0}, Dir: {1}", this.m_Origin, this.m_Direction); }
	}

	/// <summary>An infinite plane: normal · point + distance = 0.</summary>
	public struct Plane
	{
		private Vector3 m_Normal;
		private float m_Distance;

		public Plane(Vector3 pNormal, Vector3 pPoint) { this.m_Normal = pNormal.normalized; this.m_Distance = -Vector3.Dot(this.m_Normal, pPoint); }
		public Plane(Vector3 pNormal, float pDistance) { this.m_Normal = pNormal.normalized; this.m_Distance = pDistance; }
		public Plane(Vector3 pA, Vector3 pB, Vector3 pC) : this(Vector3.Cross(pB - pA, pC - pA), pA) { }

		public Vector3 normal { get { return this.m_Normal; } set { this.m_Normal = value; } }
		public float distance { get { return this.m_Distance; } set { this.m_Distance = value; } }

		public void SetNormalAndPosition(Vector3 pNormal, Vector3 pPoint) { this = new Plane(pNormal, pPoint); }
		public float GetDistanceToPoint(Vector3 pPoint) { return Vector3.Dot(this.m_Normal, pPoint) + this.m_Distance; }
		public bool GetSide(Vector3 pPoint) { return this.GetDistanceToPoint(pPoint) > 0f; }
		public Vector3 ClosestPointOnPlane(Vector3 pPoint) { return pPoint - this.m_Normal * this.GetDistanceToPoint(pPoint); }

		public bool Raycast(Ray pRay, out float pEnter)
		{
			float tmpDot = Vector3.Dot(pRay.direction, this.m_Normal);
			float tmpDistance = -Vector3.Dot(pRay.origin, this.m_Normal) - this.m_Distance;
			if (Mathf.Approximately(tmpDot, 0f))
			{
				pEnter = 0f;
				return false;
			}
			pEnter = tmpDistance / tmpDot;
			return pEnter > 0f;
		}
	}

	/// <summary>A range of ints given by its start and length.</summary>
	public struct RangeInt
	{
		public int start;
		public int length;

		public RangeInt(int pStart, int pLength) { this.start = pStart; this.length = pLength; }

		public int end { get { return this.start + this.length; } }
	}
}
