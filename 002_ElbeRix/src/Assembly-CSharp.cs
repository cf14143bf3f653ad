using UnityEngine;

public class ArmsItem : OutfitItem
{
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [System.Runtime.InteropServices.Optional] RectTransform rectTransform)
	{
		base.Equip(target, skeleton, rectTransform);
		this.rarm2Item.Equip(target, skeleton, rectTransform);
		this.larm1Item.Equip(target, skeleton, rectTransform);
		this.larm2Item.Equip(target, skeleton, rectTransform);
	}

	public override void Unequip()
	{
		this.rarm2Item.Unequip();
		this.larm1Item.Unequip();
		this.larm2Item.Unequip();
		base.Unequip();
	}

	public override void SaveConfigurationAll()
	{
		base.SaveConfigurationAll();
		this.rarm2Item.SaveConfiguration();
		this.larm1Item.SaveConfiguration();
		this.larm2Item.SaveConfiguration();
	}

	public OutfitItem rarm2Item;

	public OutfitItem larm1Item;

	public OutfitItem larm2Item;
}

public class BasicRotation : MonoBehaviour
{
	public float speed;
}

public class Basics : MonoBehaviour
{
	private void Start()
	{
		this.cubeA.localScale += 2f * Vector3.up;
		Vector3 v = new Vector3(0f, -2f, 0f);
		// TransformPoint applies cubeA's scale, so a y scale of 3 puts cubeB 6 units below.
		this.cubeB.position = this.cubeA.TransformPoint(v);
		this.cubeB.rotation = Quaternion.Euler(0f, 25f, 0f);
		Quaternion rotation = this.cubeA.rotation;
		this.cubeA.forward = -this.cubeA.up;
		this.cubeA.rotation = rotation;
	}

	private Vector3 StoredVector { get; set; }

	public Transform cubeA;

	public Transform cubeB;
}

public static class BraneNorExtensions
{
	public static bool GetTouchUp(this UnityEngine.Input input)
	{
		// True with no touches or one ended touch; two or more touches always give false.
		return Input.touchCount == 0 || (Input.touchCount <= 1 && Input.GetTouch(0).phase == TouchPhase.Ended);
	}

	public static void DestroyAllChildren(this Transform t)
	{
		for (int i = t.childCount - 1; i >= 0; i--)
		{
			Object.Destroy(t.GetChild(i).gameObject);
		}
	}

	public static T[] GetComponentsInChildrenIncludeSelf<T>(this Transform t)
	{
		return t.GetComponentsInChildren<T>(true);
	}

	public static T[] GetComponentsInChildrenIncludeSelf<T>(this GameObject t)
	{
		return t.transform.GetComponentsInChildrenIncludeSelf<T>();
	}

	public static T GetComponentInParentRecursively<T>(this Transform t, bool includeSource = true) where T : class
	{
		for (Transform parent = includeSource ? t : t.parent; parent != null; parent = parent.parent)
		{
			T component = parent.GetComponent<T>();
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	public static Vector2 GetPosition(this RectTransform rectTransform)
	{
		// With position x 100, rect xMin -50 and scale 2, x is 0.
		return rectTransform.position + new Vector3(rectTransform.rect.xMin * rectTransform.localScale.x, rectTransform.rect.yMin * rectTransform.localScale.y, 0f);
	}
}

public class BloodParticle : UnityPoolObject
{
	protected override void Awake()
	{
		base.Awake();
		// Captured once so each reuse scales from the prefab values, not from the last scaled
		// size.
		this.originalSize = this.ps.main.startSize.constant;
		this.originalSpeed = this.ps.main.startSpeed.constant;
	}

	public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
	{
		base.transform.position = position;
		// Zeroing z flattens the spray direction onto the XY plane, so the effect always fans out
		// in the 2D play area.
		Vector3 forward = rotation * Vector3.forward;
		forward.z = 0f;
		base.transform.forward = forward;
		ParticleSystem.MainModule main = this.ps.main;
		ParticleSystem.MinMaxCurve startSize = main.startSize;
		// Percent is clamped to 0..1: 0.5 with an original size of 2 gives 1, and anything above 1
		// stays at 2.
		startSize.constant = Mathf.Clamp01(percent) * this.originalSize;
		main.startSize = startSize;
		ParticleSystem.MinMaxCurve startSpeed = main.startSpeed;
		startSpeed.constant = Mathf.Clamp01(percent) * this.originalSpeed;
		main.startSpeed = startSpeed;
		// Cancels any pending return from an earlier use so a reused effect is not recalled early.
		base.CancelInvoke();
		base.Invoke("OnSummon", this.destroyDelay);
	}

	public override void OnPush()
	{
		this.ps.Play();
	}

	public override void Create()
	{
		this.ps = base.GetComponentInChildren<ParticleSystem>();
	}

	public override void FailedPush()
	{
		// Stops every child system and returns at once instead of waiting for destroyDelay.
		ParticleSystem[] componentsInChildren = base.gameObject.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].Stop();
		}
		this.OnSummon();
	}

	private void OnSummon()
	{
		// Only a transform still listed as spawned in "Particles" goes through the smooth destroy;
		// anything else is recycled directly.
		if (!PoolManager.Pools["Particles"].Spawned().Contains(base.transform))
		{
			base.Recycle();
		}
		else
		{
			base.StartCoroutine(this.PoolDev_SmoothDestroy());
		}
	}

	public float destroyDelay;

	public ParticleSystem ps;

	private float originalSize;

	private float originalSpeed;
}

public class BulletImpactParticle : UnityPoolObject
{
	protected override void Awake()
	{
		base.Awake();
		this.originalSize = this.ps.main.startSize.constant;
		this.originalSpeed = this.ps.main.startSpeed.constant;
	}

	public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
	{
		base.transform.position = position;
		Vector3 forward = rotation * Vector3.forward;
		forward.z = 0f;
		base.transform.forward = forward;
		ParticleSystem.MainModule main = this.ps.main;
		ParticleSystem.MinMaxCurve startSize = main.startSize;
		startSize.constant = Mathf.Clamp01(percent) * this.originalSize;
		main.startSize = startSize;
		ParticleSystem.MinMaxCurve startSpeed = main.startSpeed;
		startSpeed.constant = Mathf.Clamp01(percent) * this.originalSpeed;
		main.startSpeed = startSpeed;
		base.CancelInvoke();
		base.Invoke("OnSummon", this.destroyDelay);
	}

	public override void OnPush()
	{
		this.ps.Play();
	}

	public override void Create()
	{
		this.ps = base.GetComponentInChildren<ParticleSystem>();
	}

	public override void FailedPush()
	{
		ParticleSystem[] componentsInChildren = base.gameObject.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].Stop();
		}
		this.OnSummon();
	}

	private void OnSummon()
	{
		if (!PoolManager.Pools["Particles"].Spawned().Contains(base.transform))
		{
			base.Recycle();
		}
		else
		{
			base.StartCoroutine(this.PoolDev_SmoothDestroy());
		}
	}

	public float destroyDelay;

	public ParticleSystem ps;

	private float originalSize;

	private float originalSpeed;
}
