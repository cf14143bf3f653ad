/*
 * Builds small scenes from plain GameObjects to check ColliderToMesh, DestroyAllChildren, the
 * parent and child component searches, the pooled BloodParticle and
 * ScrollRectExtension.CenterOnItem. Clean also empties PoolManager.Pools, so no instance spawned
 * by one test is reused in another.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Collider to mesh, the extensions, the particle pool and the scroll centring.
[Collection("Unity")]
public class HelpersTests
{
	static void Clean()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		PoolManager.Pools.Clear();
	}

	[Fact]
	public void SquareColliderGivesTwoTriangles()
	{
		Clean();
		var go = new GameObject("Ground");
		go.AddComponent<MeshFilter>();
		go.AddComponent<MeshRenderer>();
		go.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
		go.AddComponent<ColliderToMesh>();
		Frames.Step();
		// A unit square of four points gives two triangles, that is 6 indices, once a frame has
		// run.
		Assert.Equal(6, go.GetComponent<MeshFilter>().mesh.triangles.Length);
	}

	[Fact]
	public void DestroyAllChildrenLeavesNone()
	{
		Clean();
		var parent = new GameObject("Parent").transform;
		for (int i = 0; i < 3; i++) new GameObject("Child").transform.SetParent(parent);
		parent.DestroyAllChildren();
		// The child count is read only after a stepped frame.
		Frames.Step();
		Assert.Equal(0, parent.childCount);
	}

	[Fact]
	public void ParentSearchFindsTheNearestComponent()
	{
		Clean();
		var top = new GameObject("Top").AddComponent<BoxCollider>();
		var leaf = new GameObject("Leaf").transform;
		leaf.SetParent(top.transform);
		Assert.Same(top, leaf.GetComponentInParentRecursively<BoxCollider>());
		Assert.Null(leaf.GetComponentInParentRecursively<SphereCollider>());
		// Top has no child with a BoxCollider, so only its own collider comes back.
		Assert.Equal(new[] { top }, top.gameObject.GetComponentsInChildrenIncludeSelf<BoxCollider>());
	}

	[Fact]
	public void PooledParticleHalvesItsSizeAndRecyclesAfterItsDelay()
	{
		Clean();
		var prefab = new GameObject("Blood");
		prefab.SetActive(false);
		var spray = new GameObject("Spray").AddComponent<ParticleSystem>();
		spray.transform.SetParent(prefab.transform);
		ParticleSystem.MainModule main = spray.main;
		main.startSize = 2f;
		main.startSpeed = 4f;
		prefab.AddComponent<BloodParticle>().destroyDelay = 0.5f;
		PoolManager.Pool pool = PoolManager.Pools["Particles"];
		BloodParticle blood = pool.Spawn(prefab.GetComponent<BloodParticle>(), Vector3.zero, Quaternion.identity);
		// A scale of 0.5 halves both values: a start size of 2 becomes 1 and a speed of 4 becomes
		// 2.
		blood.SetupParticle(Vector3.one, Quaternion.identity, 0.5f);
		Assert.Equal((1f, 2f), (blood.ps.main.startSize.constant, blood.ps.main.startSpeed.constant));
		Assert.Contains(blood.transform, pool.Spawned());
		// The destroy delay of 0.5, then the smooth destroy time, plus a margin of 0.1.
		Frames.Run(0.5f + blood.smoothDestroyTime + 0.1f);
		Assert.False(blood.gameObject.activeSelf);
		Assert.Empty(pool.Spawned());
		// The pool gives back the same instance, so the particle was recycled, not destroyed.
		Assert.Same(blood, pool.Spawn(prefab.GetComponent<BloodParticle>(), Vector3.zero, Quaternion.identity));
	}

	[Fact]
	public void CenterOnItemPutsTheTargetAtTheScrollRectOrigin()
	{
		Clean();
		var scroll = new GameObject("Scroll").AddComponent<ScrollRect>();
		scroll.viewport = new GameObject("Viewport").AddComponent<RectTransform>();
		scroll.viewport.SetParent(scroll.transform);
		scroll.content = new GameObject("Content").AddComponent<RectTransform>();
		scroll.content.SetParent(scroll.viewport);
		var item = new GameObject("Item").AddComponent<RectTransform>();
		item.SetParent(scroll.content);
		item.sizeDelta = new Vector2(100, 100);
		item.anchoredPosition = new Vector2(300, -700);
		ScrollRectExtension.CenterOnItem(scroll, item);
		// The item, 100 by 100 at (300, -700) in the content, has to land on the scroll rect's
		// local origin.
		Assert.Equal(Vector3.zero, scroll.transform.InverseTransformPoint(item.position));
	}
}
