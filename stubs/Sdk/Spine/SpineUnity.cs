// Stand-in for spine-unity (Spine.Unity): data assets and animation references.
using UnityEngine;

namespace Spine.Unity
{
	public partial class SkeletonDataAsset : ScriptableObject
	{
		SkeletonData m_SkeletonData;
		/// <summary>
		/// Gives an empty SkeletonData named after the asset, ignoring quiet, instead of loading
		/// skeleton files.
		/// </summary>
		public SkeletonData GetSkeletonData(bool quiet) => m_SkeletonData ??= new SkeletonData { Name = name };
	}

	public partial class AnimationReferenceAsset : ScriptableObject
	{
		[SerializeField] protected SkeletonDataAsset skeletonDataAsset;
		[SerializeField] protected string animationName;
		Animation m_Animation;

		public Animation Animation
		{
			get
			{
				if (m_Animation != null) return m_Animation;
				string n = string.IsNullOrEmpty(animationName) ? name : animationName;
				if (string.IsNullOrEmpty(n)) n = "animation";
				return m_Animation = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(true).FindAnimation(n) : new Animation(n, 1f);
			}
		}

		public static implicit operator Animation(AnimationReferenceAsset asset) => asset == null ? null : asset.Animation;
	}
}
