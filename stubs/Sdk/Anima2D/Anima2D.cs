// Stand-in for Anima2D's bones and IK components (Anima2D): plain fields, no solving.
using UnityEngine;

namespace Anima2D
{
	public partial class Bone2D : MonoBehaviour
	{
		public Color color = Color.white;
		[SerializeField] float m_Length = 1f;
		[SerializeField] Bone2D m_ChildBone;

		public float length { get => m_Length; set => m_Length = Mathf.Max(0f, value); }
		public float localLength => m_Length;
		public Bone2D child { get => m_ChildBone; set => m_ChildBone = value; }
		public Bone2D parentBone => transform.parent != null ? transform.parent.GetComponent<Bone2D>() : null;
		public Bone2D linkedParentBone => parentBone != null && parentBone.child == this ? parentBone : null;
		public Vector3 localEndPosition => Vector3.right * localLength;
		public Vector3 endPosition => transform.TransformPoint(localEndPosition);

		public Bone2D root
		{
			get
			{
				Bone2D r = this;
				while (r.linkedParentBone != null) r = r.linkedParentBone;
				return r;
			}
		}

		public int chainLength
		{
			get
			{
				int n = 1;
				for (Bone2D b = this; b.linkedParentBone != null; b = b.linkedParentBone) n++;
				return n;
			}
		}

		public static Bone2D GetChainBoneByIndex(Bone2D chainTip, int index)
		{
			Bone2D b = chainTip;
			for (int i = 0; i < index && b != null; i++) b = b.linkedParentBone;
			return b;
		}
	}

	public abstract partial class Ik2D : MonoBehaviour
	{
		public bool record;
		[SerializeField] Bone2D m_Target;
		[SerializeField] int m_NumBones;
		[SerializeField] float m_Weight = 1f;
		[SerializeField] bool m_RestoreDefaultPose = true;
		[SerializeField] bool m_OrientChild = true;

		public Bone2D target { get => m_Target; set => m_Target = value; }
		public int numBones { get => ValidateNumBones(m_NumBones); set => m_NumBones = ValidateNumBones(value); }
		public float weight { get => m_Weight; set => m_Weight = Mathf.Clamp01(value); }
		public bool restoreDefaultPose { get => m_RestoreDefaultPose; set => m_RestoreDefaultPose = value; }
		public bool orientChild { get => m_OrientChild; set => m_OrientChild = value; }

		protected virtual int ValidateNumBones(int numBones) => Mathf.Max(1, numBones);
		public virtual void UpdateIK() { }
	}

	public partial class IkLimb2D : Ik2D
	{
		public bool flip;

		// A limb always solves two bones.
		protected override int ValidateNumBones(int numBones) => 2;
	}

	public partial class IkCCD2D : Ik2D
	{
		public int iterations = 10;
		[Range(0f, 1f)] public float damping = 0.8f;
	}
}
