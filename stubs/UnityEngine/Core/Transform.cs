// Stand-in for UnityEngine.Transform: hierarchy and local/world position, rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Space also has World = 0, which is absent here. Rotate treats any value other than
	/// Self, such as (Space)0, as world space.
	/// </summary>
	public enum Space { Self = 1 }

	/// <summary>The position, rotation and scale of a GameObject, and its place in the hierarchy.</summary>
	public class Transform : Component
	{
		#region Fields
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = new Vector3(0f, 0f, 0f);
		internal Quaternion m_LocalRotation = new Quaternion(0f, 0f, 0f, 1f);
		internal Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
		#endregion

		protected Transform() { }

		internal void CopyFrom(Transform pOther)
		{
			this.m_LocalPosition = pOther.m_LocalPosition;
			this.m_LocalRotation = pOther.m_LocalRotation;
			this.m_LocalScale = pOther.m_LocalScale;
			this.m_Parent = pOther.m_Parent;
			if (this.m_Parent != null) this.m_Parent.m_Children[this.m_Parent.m_Children.IndexOf(pOther)] = this;
			this.m_Children.AddRange(pOther.m_Children);
			foreach (Transform tmpChild in this.m_Children) tmpChild.m_Parent = this;
			pOther.m_Children.Clear();
			pOther.m_Parent = null;
		}

		#region Math helpers
		private static Quaternion Inverse(Quaternion pRotation)
		{
			float tmpNorm = pRotation.x * pRotation.x + pRotation.y * pRotation.y + pRotation.z * pRotation.z + pRotation.w * pRotation.w;
			if (tmpNorm <= 0f) return new Quaternion(0f, 0f, 0f, 1f);
			return new Quaternion(-pRotation.x / tmpNorm, -pRotation.y / tmpNorm, -pRotation.z / tmpNorm, pRotation.w / tmpNorm);
		}
		private static Vector3 Mul(Vector3 pA, Vector3 pB) { return new Vector3(pA.x * pB.x, pA.y * pB.y, pA.z * pB.z); }
		private static Vector3 Div(Vector3 pA, Vector3 pB) { return new Vector3(pB.x == 0f ? 0f : pA.x / pB.x, pB.y == 0f ? 0f : pA.y / pB.y, pB.z == 0f ? 0f : pA.z / pB.z); }
		#endregion

		#region Local
		public Vector3 localPosition { get { return this.m_LocalPosition; } set { this.m_LocalPosition = value; } }
		public Quaternion localRotation { get { return this.m_LocalRotation; } set { this.m_LocalRotation = value; } }
		public Vector3 localScale { get { return this.m_LocalScale; } set { this.m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return this.m_LocalRotation.eulerAngles; } set { this.m_LocalRotation = Quaternion.Euler(value); } }
		#endregion

		#region World
		public Vector3 position
		{
			get { return this.m_Parent == null ? this.m_LocalPosition : this.m_Parent.TransformPoint(this.m_LocalPosition); }
			set { this.m_LocalPosition = this.m_Parent == null ? value : this.m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return this.m_Parent == null ? this.m_LocalRotation : this.m_Parent.rotation * this.m_LocalRotation; }
			set { this.m_LocalRotation = this.m_Parent == null ? value : Inverse(this.m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return this.rotation.eulerAngles; } set { this.rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// The product of local scales along the parent chain ignores parent rotations. So it can
		/// differ from Unity's lossyScale when a rotated parent has non-uniform scale.
		/// </summary>
		public Vector3 lossyScale { get { return this.m_Parent == null ? this.m_LocalScale : Mul(this.m_Parent.lossyScale, this.m_LocalScale); } }
		public Vector3 forward { get { return this.rotation * new Vector3(0f, 0f, 1f); } set { this.rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return this.rotation * new Vector3(1f, 0f, 0f); } set { this.rotation = Quaternion.FromToRotation(new Vector3(1f, 0f, 0f), value); } }
		public Vector3 up { get { return this.rotation * new Vector3(0f, 1f, 0f); } set { this.rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), value); } }
		#endregion

		#region Conversions
		public Vector3 TransformPoint(Vector3 pPoint)
		{
			Vector3 tmpLocal = this.m_LocalRotation * Mul(this.m_LocalScale, pPoint) + this.m_LocalPosition;
			return this.m_Parent == null ? tmpLocal : this.m_Parent.TransformPoint(tmpLocal);
		}
		public Vector3 InverseTransformPoint(Vector3 pPoint)
		{
			Vector3 tmpParentLocal = this.m_Parent == null ? pPoint : this.m_Parent.InverseTransformPoint(pPoint);
			return Div(Inverse(this.m_LocalRotation) * (tmpParentLocal - this.m_LocalPosition), this.m_LocalScale);
		}
		#endregion

		#region Moves
		public void Rotate(Vector3 pEulers) { this.Rotate(pEulers, Space.Self); }
		public void Rotate(Vector3 pEulers, Space pRelativeTo)
		{
			Quaternion tmpRotation = Quaternion.Euler(pEulers);
			if (pRelativeTo == Space.Self) this.m_LocalRotation = this.m_LocalRotation * tmpRotation;
			else this.rotation = tmpRotation * this.rotation;
		}
		public void Rotate(float pX, float pY, float pZ) { this.Rotate(new Vector3(pX, pY, pZ), Space.Self); }

		public void LookAt(Vector3 pWorldPosition) { this.LookAt(pWorldPosition, new Vector3(0f, 1f, 0f)); }
		public void LookAt(Vector3 pWorldPosition, Vector3 pWorldUp)
		{
			Vector3 tmpDirection = pWorldPosition - this.position;
			if (tmpDirection.x == 0f && tmpDirection.y == 0f && tmpDirection.z == 0f) return;
			this.rotation = Quaternion.LookRotation(tmpDirection, pWorldUp);
		}
		#endregion

		#region Hierarchy
		public Transform parent { get { return this.m_Parent; } set { this.SetParent(value, true); } }
		public Transform root { get { Transform tmpRoot = this; while (tmpRoot.m_Parent != null) tmpRoot = tmpRoot.m_Parent; return tmpRoot; } }
		public int childCount { get { return this.m_Children.Count; } }

		public void SetParent(Transform pParent) { this.SetParent(pParent, true); }
		public void SetParent(Transform pParent, bool pWorldPositionStays)
		{
			if (pParent == this.m_Parent) return;
			for (Transform tmpCheck = pParent; tmpCheck != null; tmpCheck = tmpCheck.m_Parent)
				if (tmpCheck == this) { Debug.LogError("Cannot parent a transform to itself or to one of its children."); return; }
			if (pParent != null && pParent.m_GameObject.m_IsAsset != this.m_GameObject.m_IsAsset)
			{
				Debug.LogError("Setting the parent of a transform which resides in a Prefab Asset is disabled to prevent data corruption (GameObject: '" + this.name + "').");
				return;
			}
			Vector3 tmpPosition = this.position;
			Quaternion tmpRotation = this.rotation;
			Vector3 tmpScale = this.lossyScale;
			bool tmpWasActive = this.m_GameObject.activeInHierarchy;
			if (this.m_Parent != null) this.m_Parent.m_Children.Remove(this);
			this.m_Parent = pParent;
			if (pParent != null)
			{
				pParent.m_Children.Add(this);
				this.m_GameObject.SetSceneRecursive(pParent.root.m_GameObject.m_Scene);
			}
			if (pWorldPositionStays)
			{
				this.position = tmpPosition;
				this.rotation = tmpRotation;
				this.m_LocalScale = pParent == null ? tmpScale : Div(tmpScale, pParent.lossyScale);
			}
			if (tmpWasActive != this.m_GameObject.activeInHierarchy) CWorld.RefreshHierarchy(this.m_GameObject);
		}

		public Transform GetChild(int pIndex)
		{
			if (pIndex < 0 || pIndex >= this.m_Children.Count) throw new UnityException("Transform child out of bounds");
			return this.m_Children[pIndex];
		}

		/// <summary>Finds a child by name, or by a path such as "Arm/Hand".</summary>
		public Transform Find(string pName)
		{
			if (pName == null) return null;
			Transform tmpCurrent = this;
			foreach (string tmpPart in pName.Split('/'))
			{
				if (tmpPart.Length == 0) continue;
				Transform tmpNext = null;
				if (tmpPart == "..") tmpNext = tmpCurrent.m_Parent;
				else foreach (Transform tmpChild in tmpCurrent.m_Children) if (tmpChild.name == tmpPart) { tmpNext = tmpChild; break; }
				if (tmpNext == null) return null;
				tmpCurrent = tmpNext;
			}
			return tmpCurrent;
		}

		private List<Transform> Siblings { get { return this.m_Parent != null ? this.m_Parent.m_Children : null; } }
		public void SetSiblingIndex(int pIndex)
		{
			List<Transform> tmpSiblings = this.Siblings;
			// A transform without a parent is left in place here, whereas Unity reorders root
			// objects within their scene.
			if (tmpSiblings == null) return;
			tmpSiblings.Remove(this);
			tmpSiblings.Insert(Math.Max(0, Math.Min(pIndex, tmpSiblings.Count)), this);
		}
		public void SetAsFirstSibling() { this.SetSiblingIndex(0); }
		public void SetAsLastSibling() { this.SetSiblingIndex(int.MaxValue); }
		#endregion
	}
}
