// Stand-in for spine-unity (Spine.Unity): data assets, animation references, attributes and SkeletonAnimation advancing its AnimationState each frame.
using System;
using UnityEngine;

namespace Spine.Unity
{
	public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
	public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);

	public enum UpdateMode { Nothing = 0, OnlyAnimationStatus, OnlyEventTimelines, EverythingExceptMesh, FullUpdate }

	public interface ISkeletonComponent
	{
		SkeletonDataAsset SkeletonDataAsset { get; }
		Skeleton Skeleton { get; }
	}

	public interface ISkeletonAnimation
	{
		event UpdateBonesDelegate UpdateLocal;
		event UpdateBonesDelegate UpdateWorld;
		event UpdateBonesDelegate UpdateComplete;
		Skeleton Skeleton { get; }
	}

	public interface IHasSkeletonDataAsset
	{
		SkeletonDataAsset SkeletonDataAsset { get; }
	}

	public partial class SkeletonDataAsset : ScriptableObject
	{
		public float scale = 0.01f;
		public float defaultMix = 0.2f;
		public string[] fromAnimation = new string[0];
		public string[] toAnimation = new string[0];
		public float[] duration = new float[0];
		SkeletonData m_SkeletonData;
		AnimationStateData m_StateData;

		public bool IsLoaded => m_SkeletonData != null;

		// There is no exported file here: the data is empty and creates animations and skins as they are asked for.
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

		public void FillStateData(bool quiet = false) => GetAnimationStateData();

		public void Clear()
		{
			m_SkeletonData = null;
			m_StateData = null;
		}
	}

	public partial class AnimationReferenceAsset : ScriptableObject, IHasSkeletonDataAsset
	{
		[SerializeField] protected SkeletonDataAsset skeletonDataAsset;
		[SerializeField, SpineAnimation] protected string animationName;
		Animation m_Animation;

		public SkeletonDataAsset SkeletonDataAsset => skeletonDataAsset;

		public Animation Animation
		{
			get
			{
				if (m_Animation == null) Initialize();
				return m_Animation;
			}
		}

		// The animation is the data asset's one of that name (or the asset's own name), else a standalone one second long.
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

	public class SpineBone : SpineAttributeBase
	{
		public SpineBone(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{
			this.startsWith = startsWith;
			this.dataField = dataField;
			this.includeNone = includeNone;
			this.fallbackToTextField = fallbackToTextField;
		}
	}

	public class SpineSlot : SpineAttributeBase
	{
		public SpineSlot(string startsWith = "", string dataField = "", bool containsBoundingBoxes = false, bool includeNone = true, bool fallbackToTextField = false)
		{
			this.startsWith = startsWith;
			this.dataField = dataField;
			this.includeNone = includeNone;
			this.fallbackToTextField = fallbackToTextField;
		}
	}

	public class SpineEvent : SpineAttributeBase
	{
		public SpineEvent(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{
			this.startsWith = startsWith;
			this.dataField = dataField;
			this.includeNone = includeNone;
			this.fallbackToTextField = fallbackToTextField;
		}
	}

	// Shared by SkeletonRenderer / SkeletonGraphic: builds the skeleton and state from the data asset (an empty one when none is set).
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

	public partial class SkeletonRenderer : MonoBehaviour, ISkeletonComponent
	{
		public SkeletonDataAsset skeletonDataAsset;
		[SpineSkin] public string initialSkinName;
		public bool initialFlipX, initialFlipY;
		public UpdateMode updateMode = UpdateMode.FullUpdate;
		[NonSerialized] public bool valid;
		[NonSerialized] public Skeleton skeleton;

		public SkeletonDataAsset SkeletonDataAsset => skeletonDataAsset;
		public Skeleton Skeleton { get { Initialize(false); return skeleton; } }
		public bool IsValid => valid;

		public event SkeletonRendererDelegate OnRebuild;

		public virtual void ClearState()
		{
			skeleton?.SetToSetupPose();
		}

		public virtual void Initialize(bool overwrite, bool quiet = false)
		{
			if (valid && !overwrite) return;
			var data = SkeletonSetup.Data(skeletonDataAsset);
			skeleton = SkeletonSetup.Skeleton(data, initialSkinName, initialFlipX, initialFlipY);
			valid = true;
			OnRebuild?.Invoke(this);
		}

		public virtual void Awake() => Initialize(false);
		public virtual void LateUpdate() { }
	}

	public partial class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation, IAnimationStateComponent
	{
		[SerializeField, SpineAnimation] protected string _animationName;
		public bool loop;
		public float timeScale = 1f;
		public bool unscaledTime;
		[NonSerialized] public AnimationState state;

		public AnimationState AnimationState { get { Initialize(false); return state; } }

		public event UpdateBonesDelegate UpdateLocal;
		public event UpdateBonesDelegate UpdateWorld;
		public event UpdateBonesDelegate UpdateComplete;

		public string AnimationName
		{
			get
			{
				if (!valid) return _animationName;
				return state?.GetCurrent(0)?.Animation?.Name;
			}
			set
			{
				_animationName = value;
				if (!valid) return;
				if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
				else state.SetAnimation(0, value, loop);
			}
		}

		public override void ClearState()
		{
			base.ClearState();
			state?.ClearTracks();
		}

		public override void Initialize(bool overwrite, bool quiet = false)
		{
			if (valid && !overwrite) return;
			base.Initialize(overwrite, quiet);
			state = new AnimationState(SkeletonSetup.StateData(skeletonDataAsset, skeleton.Data));
			if (!string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop);
		}

		public static SkeletonAnimation AddToGameObject(GameObject gameObject, SkeletonDataAsset skeletonDataAsset, bool quiet = false)
		{
			var sa = gameObject.AddComponent<SkeletonAnimation>();
			sa.skeletonDataAsset = skeletonDataAsset;
			sa.Initialize(true);
			return sa;
		}

		public static SkeletonAnimation NewSkeletonAnimationGameObject(SkeletonDataAsset skeletonDataAsset, bool quiet = false)
			=> AddToGameObject(new GameObject("New Spine GameObject"), skeletonDataAsset, quiet);

		public virtual void Update() => Update(unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);

		public virtual void Update(float deltaTime)
		{
			if (!valid || state == null) return;
			deltaTime *= timeScale;
			skeleton.Update(deltaTime);
			state.Update(deltaTime);
			state.Apply(skeleton);
			UpdateLocal?.Invoke(this);
			skeleton.UpdateWorldTransform();
			UpdateWorld?.Invoke(this);
			UpdateComplete?.Invoke(this);
		}
	}
}
