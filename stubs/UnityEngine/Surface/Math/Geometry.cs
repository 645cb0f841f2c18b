// Stand-in for UnityEngine.Rect, Bounds, Ray and RangeInt: plain geometry value types.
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
		#endregion

		#region Properties
		public float x { get { return this.m_XMin; } set { this.m_XMin = value; } }
		public float y { get { return this.m_YMin; } set { this.m_YMin = value; } }
		public float width { get { return this.m_Width; } set { this.m_Width = value; } }
		public float height { get { return this.m_Height; } set { this.m_Height = value; } }
		public float xMin { get { return this.m_XMin; } set { float tmpMax = this.xMax; this.m_XMin = value; this.m_Width = tmpMax - value; } }
		public float yMin { get { return this.m_YMin; } set { float tmpMax = this.yMax; this.m_YMin = value; this.m_Height = tmpMax - value; } }
		public float xMax { get { return this.m_XMin + this.m_Width; } set { this.m_Width = value - this.m_XMin; } }
		public float yMax { get { return this.m_YMin + this.m_Height; } set { this.m_Height = value - this.m_YMin; } }
		#endregion

		#region Queries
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
		/// <summary>
		/// Unity's Bounds also exposes extents, min and max, and tests such as Contains, but here
		/// the half size can be reached only through size.
		/// </summary>
		[SerializeField] private Vector3 m_Extents;

		public Bounds(Vector3 pCenter, Vector3 pSize) { this.m_Center = pCenter; this.m_Extents = pSize * 0.5f; }

		#region Properties
		public Vector3 center { get { return this.m_Center; } set { this.m_Center = value; } }
		public Vector3 size { get { return this.m_Extents * 2f; } set { this.m_Extents = value * 0.5f; } }
		#endregion

		#region Operations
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
		/// <summary>
		/// Unity's Ray also has a direction property whose setter normalises, but this stub shows
		/// m_Direction only through ToString.
		/// </summary>
		private Vector3 m_Direction;

		public Ray(Vector3 pOrigin, Vector3 pDirection) { this.m_Origin = pOrigin; this.m_Direction = pDirection.normalized; }

		public Vector3 origin { get { return this.m_Origin; } set { this.m_Origin = value; } }
		public override string ToString() { return string.Format("Origin: {0}, Dir: {1}", this.m_Origin, this.m_Direction); }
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
