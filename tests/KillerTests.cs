using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Issue 12: the killer level (KillerScene "Killer_1"): enemies take damage and die, the last death wins, the
// player's death asks to restart.
[Collection("Unity")]
public class KillerTests
{
	static KillerGC Load()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		CommonData.isNotifOpen = false;
		CommonData.levelAmmoCount = 0;
		StickmanPhysicsAnimation.PhysicsLimbs.Clear();
		SceneManager.RegisterBuilder("Killer_1", () => KillerScene.Build(1));
		SceneManager.LoadScene(GameControllerBase.LevelSceneName(GameType.killer_Destroy, 1));
		Frames.Step();
		return (KillerGC)GameControllerBase.instance;
	}

	static StickmanPhysicsLimb Limb(Component stickman, string name)
	{
		return stickman.GetComponentsInChildren<StickmanPhysicsLimb>().First(l => l.name == name);
	}

	// A body bullet counts damage x 2500 x 0.001.
	static void Shoot(StickmanEnemy enemy, float health)
	{
		Limb(enemy, "body").GetBulletDamage(new BulletDamageArgs(health / 2.5f));
	}

	[Fact]
	public void BulletsKillTheEnemiesAndTheLastDeathWinsWithTheAmmoBonus()
	{
		KillerGC game = Load();
		StickmanEnemy first = game.enemies[0];
		StickmanEnemy second = game.enemies[1];
		Assert.Equal(KillerScene.EnemyHealth, first.health);
		Shoot(first, first.health - 1f);
		Assert.Equal(2, game.enemies.Count);
		Shoot(first, 1f);
		Assert.Equal(new[] { second }, game.enemies);
		Assert.Equal(StickmanEnemyState.dead, first.stickmanEnemyState);
		Assert.False(game.levelCompleted);
		Frames.Step();
		Assert.False(first.healthbar.gameObject.activeSelf);
		Assert.True(first.enemyWeapon.limbConnectionJoint == null);
		Shoot(second, second.health);
		Assert.True(game.levelCompleted);
		Assert.Equal(KillerScene.LevelAmmo * KillerScene.BonusPerAmmo + CommonData.winMoney, GameData.instance.money);
		Frames.Run(10.1f);
		Assert.True(first == null && second == null);
	}

	[Fact]
	public void PlayerDeathAsksToRestartAndTheButtonsReloadOrClose()
	{
		KillerGC game = Load();
		DialogController dialogs = SinglentonMonoBehaviour<DialogController>.instance;
		Limb(game.stickmanPlayer, "body").GetBulletDamage(new BulletDamageArgs(1000000f));
		Assert.True(dialogs.dynamicDialog.activeSelf);
		Assert.Equal("новый бой", dialogs.titleText.text);
		Assert.False(game.gameObject.activeSelf);
		dialogs.buttons[1].buttonComponent.onClick.Invoke();
		Assert.False(dialogs.dynamicDialog.activeSelf);
		Assert.True(game.gameObject.activeSelf);
		game.RestartLevel();
		dialogs.buttons[0].buttonComponent.onClick.Invoke();
		Assert.Equal("Killer_1", SceneManager.GetActiveScene().name);
		Assert.True(game == null);
		Assert.NotNull(GameControllerBase.instance as KillerGC);
	}

	[Fact]
	public void FireAndExplosionKillAtZeroAndDeathHappensOnce()
	{
		KillerGC game = Load();
		StickmanEnemy first = game.enemies[0];
		Shoot(first, first.health - 10f);
		Limb(first, "body").GetOtherDamage(new OtherDamageArgs { damageType = OtherDamageType.Fire });
		Assert.Single(game.enemies);
		first.CallDeath();
		Assert.Single(game.enemies);
		Limb(game.enemies[0], "shin_l").GetOtherDamage(new OtherDamageArgs { damageType = OtherDamageType.Explosion });
		Assert.True(game.levelCompleted);
	}

	[Fact]
	public void CircularSawKillsAnEnemyOnContact()
	{
		KillerGC game = Load();
		StickmanEnemy enemy = game.enemies[1];
		GameObject saw = new GameObject("Saw", typeof(CircularSaw));
		saw.SendMessage("OnCollisionEnter", new Collision { gameObject = enemy.gameObject, contacts = new[] { new ContactPoint(Vector3.zero, Vector3.up) } });
		Assert.Equal(StickmanEnemyState.dead, enemy.stickmanEnemyState);
		Assert.DoesNotContain(enemy, game.enemies);
	}

	[Fact]
	public void AnActivatedWeaponAimsAtThePlayerAndShootsOnItsFireRate()
	{
		EnemyWeapon weapon = Load().enemies[0].enemyWeapon;
		Frames.Run(2.5f);
		Assert.InRange(Vector3.Angle(weapon.transform.right, Vector3.left), 0f, 15f);
		// Two shots (one a second once aimed), each recoiling by 0.5 away from the player.
		Assert.InRange(weapon.rb.velocity.x, 0.9f, 1.01f);
	}

	[Fact]
	public void JointBreakRaisesTheBreakEventAndAmmoModulesAnswer()
	{
		KillerGC game = Load();
		EnemyWeapon weapon = game.enemies[0].enemyWeapon;
		int breaks = 0;
		weapon.breakEvent.AddListener(() => breaks++);
		weapon.gameObject.SendMessage("OnJointBreak", 500f);
		Assert.Equal(1, breaks);
		LimitedAmmoSupplyModule ammo = new LimitedAmmoSupplyModule(7, 1);
		Assert.True(ammo.HasAmmo());
		ammo.OnShoot();
		Assert.False(ammo.HasAmmo());
		Assert.True(new InfiniteAmmoSupplyModule().HasAmmo());
	}
}
