// Stand-in for spine-unity's UI component (Spine.Unity.SkeletonGraphic): builds its AnimationState, advancing it each frame; draws nothing.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
	public partial class SkeletonGraphic : MaskableGraphic
	{
		public SkeletonDataAsset skeletonDataAsset;
		AnimationState state;

		public AnimationState AnimationState => state ??= new AnimationState(skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : new SkeletonData());

		public virtual void Update() => state?.Update(Time.deltaTime);
	}
}
