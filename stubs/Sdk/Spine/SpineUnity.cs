// Stand-in for spine-unity (Spine.Unity): data assets, animation references, attributes and SkeletonAnimation advancing its AnimationState each frame.
using System;
using UnityEngine;

namespace Spine.Unity
{
	public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);

	public interface ISkeletonComponent
	{
	}

	public interface ISkeletonAnimation
	{
	}

	public interface IHasSkeletonDataAsset
	{
	}

	public partial class SkeletonDataAsset : ScriptableObject
	{
		public float defaultMix = 0.2f;
		public string[] fromAnimation = new string[0];
		public string[] toAnimation = new string[0];
		public float[] duration = new float[0];
		SkeletonData m_SkeletonData;
		AnimationStateData m_StateData;

		public SkeletonData GetSkeletonData(bool quiet)
		{
			if (m_SkeletonData == null) m_SkeletonData = new SkeletonData { Name = name };
			return m_SkeletonData;
		}

		public AnimationStateData GetAnimationStateData()
		{
			if (m_StateData != null) return m_StateData;
			m_StateData = new AnimationStateData(GetSkeletonData(true)) { DefaultMix = defaultMix };
			for (int i = 0; i < fromAnimation.Length && i < toAnimation.Length && i < duration.Length; i++)
				if (!string.IsNullOrEmpty(fromAnimation[i]) && !string.IsNullOrEmpty(toAnimation[i])) m_StateData.SetMix(fromAnimation[i], toAnimation[i], duration[i]);
			return m_StateData;
		}
	}

	public partial class AnimationReferenceAsset : ScriptableObject, IHasSkeletonDataAsset
	{
		[SerializeField] protected SkeletonDataAsset skeletonDataAsset;
		[SerializeField, SpineAnimation] protected string animationName;
		Animation m_Animation;

		public Animation Animation
		{
			get
			{
				if (m_Animation == null) Initialize();
				return m_Animation;
			}
		}

		public void Initialize()
		{
			string n = string.IsNullOrEmpty(animationName) ? name : animationName;
			if (string.IsNullOrEmpty(n)) n = "animation";
			m_Animation = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(true).FindAnimation(n) : new Animation(n, 1f);
		}

		public static implicit operator Animation(AnimationReferenceAsset asset) => asset == null ? null : asset.Animation;
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class SpineAttributeBase : PropertyAttribute
	{
		public string dataField = "";
		public string startsWith = "";
		public bool includeNone = true;
		public bool fallbackToTextField;
	}

	public class SpineAnimation : SpineAttributeBase
	{
		public SpineAnimation(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{
			this.startsWith = startsWith;
			this.dataField = dataField;
			this.includeNone = includeNone;
			this.fallbackToTextField = fallbackToTextField;
		}
	}

	public class SpineSkin : SpineAttributeBase
	{
		public SpineSkin(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false, bool defaultAsEmptyString = false)
		{
			this.startsWith = startsWith;
			this.dataField = dataField;
			this.includeNone = includeNone;
			this.fallbackToTextField = fallbackToTextField;
		}
	}

	internal static class SkeletonSetup
	{
		internal static SkeletonData Data(SkeletonDataAsset asset) => asset != null ? asset.GetSkeletonData(false) : new SkeletonData();
		internal static AnimationStateData StateData(SkeletonDataAsset asset, SkeletonData data) => asset != null ? asset.GetAnimationStateData() : new AnimationStateData(data);

		internal static Skeleton Skeleton(SkeletonData data, string skin, bool flipX, bool flipY)
		{
			var skeleton = new Skeleton(data) { ScaleX = flipX ? -1f : 1f, ScaleY = flipY ? -1f : 1f };
			if (!string.IsNullOrEmpty(skin) && skin != "default") skeleton.SetSkin(skin);
			return skeleton;
		}
	}
}
