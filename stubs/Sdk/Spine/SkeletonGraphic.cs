// Stand-in for spine-unity's UI component (Spine.Unity.SkeletonGraphic): builds its skeleton and AnimationState, advancing the state each frame; draws nothing.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
	public partial class SkeletonGraphic : MaskableGraphic, ISkeletonComponent, IAnimationStateComponent, ISkeletonAnimation, IHasSkeletonDataAsset
	{
		public SkeletonDataAsset skeletonDataAsset;
		[SpineSkin] public string initialSkinName;
		public bool initialFlipX, initialFlipY;
		[SpineAnimation] public string startingAnimation;
		public bool startingLoop;
		public float timeScale = 1f;
		public bool freeze;
		public bool unscaledTime;
		protected Skeleton skeleton;
		protected AnimationState state;
		public bool IsValid => skeleton != null;

		public AnimationState AnimationState { get { Initialize(false); return state; } }

		public event UpdateBonesDelegate UpdateLocal;
		public event UpdateBonesDelegate UpdateWorld;
		public event UpdateBonesDelegate UpdateComplete;
		public event Action<SkeletonGraphic> OnRebuild;

		protected override void Awake()
		{
			base.Awake();
			Initialize(false);
		}

		public void Initialize(bool overwrite)
		{
			if (IsValid && !overwrite) return;
			var data = SkeletonSetup.Data(skeletonDataAsset);
			skeleton = SkeletonSetup.Skeleton(data, initialSkinName, initialFlipX, initialFlipY);
			state = new AnimationState(SkeletonSetup.StateData(skeletonDataAsset, data));
			if (!string.IsNullOrEmpty(startingAnimation))
			{
				state.SetAnimation(0, startingAnimation, startingLoop);
				Update(0f);
			}
			OnRebuild?.Invoke(this);
		}

		public virtual void Update()
		{
			if (freeze) return;
			Update(unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
		}

		public virtual void Update(float deltaTime)
		{
			if (!IsValid) return;
			deltaTime *= timeScale;
			skeleton.Update(deltaTime);
			state.Update(deltaTime);
			state.Apply(skeleton);
			UpdateLocal?.Invoke(this);
			skeleton.UpdateWorldTransform();
			UpdateWorld?.Invoke(this);
			UpdateComplete?.Invoke(this);
		}

		public void LateUpdate() { }
	}
}
