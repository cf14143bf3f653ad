/*
 * Loads scenes through Program.Boot after resetting the clock, prefs, logged analytics events,
 * CommonData's notice and ammo values and the static physics-limb list, then plays a level by
 * calling limb damage directly, by sending Unity messages, or by pressing HUD buttons and stepping
 * frames. Hud, Ammo and the Click, Run, Aim, Limb and Shoot helpers read the loaded scene's
 * singletons, so they work only after Load. Expected values come from KillerScene's enemy health,
 * level ammo and bonus per ammo.
 */
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The killer level (KillerScene "Killer_1"): enemies take damage and die, the last death wins, the
// player's death asks to restart.
[Collection("Unity")]
public class KillerTests
{
	static KillerGC Load(string scene = "Killer_1")
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		FirebaseAnalytics.LoggedEvents.Clear();
		CommonData.isNotifOpen = false;
		CommonData.levelAmmoCount = 0;
		StickmanPhysicsAnimation.PhysicsLimbs.Clear();
		Program.Boot();
		SceneManager.LoadScene(scene);
		Frames.Step();
		// Gives null when the scene's controller is not a KillerGC.
		return GameControllerBase.instance as KillerGC;
	}

	static InGameCanvasController Hud => CanvasManager.instance.inGameCanvasController;

	static int Ammo => SinglentonMonoBehaviour<AmmoController>.instance.ammoSupplyModule.GetCurrentAmmoCount();

	static void Click(Component parent, string button, float seconds = 0.1f)
	{
		// Only active child buttons are searched, and First throws when no button has that name.
		parent.GetComponentsInChildren<Button>().First(b => b.name == button).onClick.Invoke();
		Frames.Run(seconds);
	}

	// The HUD's run start (past a running level's camera intro), which shows its after-start buttons.
	static void Run()
	{
		Frames.Run(0.1f);
		Object.FindObjectOfType<RunStartButton>().OnPointerDown(new PointerEventData(EventSystem.current));
		Frames.Step();
	}

	// Holds the HUD's weapon rotate button (1 left, up; -1 right, down) for the seconds.
	static void Aim(int direction, float seconds)
	{
		CustomButton button = direction > 0 ? Hud.weaponRotateLeftButton : Hud.weaponRotateRightButton;
		button.OnPointerDown(new PointerEventData(EventSystem.current));
		Frames.Run(seconds);
		button.OnPointerUp(new PointerEventData(EventSystem.current));
	}

	static StickmanPhysicsLimb Limb(Component stickman, string name)
	{
		return stickman.GetComponentsInChildren<StickmanPhysicsLimb>().First(l => l.name == name);
	}

	// A body bullet counts damage x 2500 x 0.001.
	static void Shoot(StickmanEnemy enemy, float health)
	{
		// Dividing by 2.5 makes the damage equal the health asked for: 100 gives args of 40, and
		// 40 × 2500 × 0.001 = 100.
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
		// One point less than the health leaves the enemy alive; the last point kills it and
		// removes it from the list.
		Shoot(first, 1f);
		Assert.Equal(new[] { second }, game.enemies);
		Assert.Equal(StickmanEnemyState.dead, first.stickmanEnemyState);
		Assert.False(game.levelCompleted);
		Frames.Step();
		// The health bar and the weapon's joint are checked only after a frame has run.
		Assert.False(first.healthbar.gameObject.activeSelf);
		Assert.True(first.enemyWeapon.limbConnectionJoint == null);
		Shoot(second, second.health);
		Assert.True(game.levelCompleted);
		// Shoot bypasses the gun, so all of LevelAmmo is left for the bonus.
		Assert.Equal(KillerScene.LevelAmmo * KillerScene.BonusPerAmmo + CommonData.winMoney, GameData.instance.money);
		Frames.Run(10.1f);
		// Unity's == null is true for destroyed objects, so after 10.1 s both enemies are gone.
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
		// The second button closes the dialog and turns the game back on; RestartLevel then opens
		// it again so the first button can reload the scene.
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
		// Fire carries no amount, yet kills the enemy left with 10 health.
		Limb(first, "body").GetOtherDamage(new OtherDamageArgs { damageType = OtherDamageType.Fire });
		Assert.Single(game.enemies);
		// A second death call must not remove another enemy.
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
		// SendMessage calls the saw's OnCollisionEnter with a collision on the enemy, as a contact
		// from the engine would.
		saw.SendMessage("OnCollisionEnter", new Collision { gameObject = enemy.gameObject, contacts = new[] { new ContactPoint(Vector3.zero, Vector3.up) } });
		Assert.Equal(StickmanEnemyState.dead, enemy.stickmanEnemyState);
		Assert.DoesNotContain(enemy, game.enemies);
	}

	[Fact]
	public void AnActivatedWeaponAimsAtThePlayerAndShootsOnItsFireRate()
	{
		EnemyWeapon weapon = Load().enemies[0].enemyWeapon;
		Frames.Run(2.5f);
		// After 2.5 s the weapon has to point within 15 degrees of Vector3.left.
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
		// 500 is passed as the break force.
		weapon.gameObject.SendMessage("OnJointBreak", 500f);
		Assert.Equal(1, breaks);
		LimitedAmmoSupplyModule ammo = new LimitedAmmoSupplyModule(7, 1);
		Assert.True(ammo.HasAmmo());
		// With these arguments a single OnShoot leaves the module empty.
		ammo.OnShoot();
		Assert.False(ammo.HasAmmo());
		Assert.True(new InfiniteAmmoSupplyModule().HasAmmo());
	}

	// From the menu, the pistol (aimed with the HUD) kills both enemies, a shot a round; the win
	// pays the ammo left and unlocks level 2. The HUD counts the enemies left, 2/2 to 0/2.
	[Fact]
	public void FromTheMenuThePistolKillsBothEnemiesAndTheWinUnlocksTheNextLevel()
	{
		Load(MenuScene.Name);
		Frames.Run(0.5f);
		Click(MenuCanvas.instance.mainGroup.transform, "ButtonDestroy");
		MenuScene.LevelButtons(MenuCanvas.instance.destroyButtonsGroup)[0].GetComponent<Button>().onClick.Invoke();
		Frames.Run(0.1f);
		KillerGC game = (KillerGC)GameControllerBase.instance;
		StickmanEnemy[] enemies = game.enemies.ToArray();
		Run();
		Assert.Equal("2/2", Hud.enemiesCountText.text);
		Click(Hud, "ButtonWeapon");
		Click(Hud, "ButtonFire", 0.5f);
		// The first press spends one round; four presses in all leave the 3 rounds the win bonus
		// counts.
		Assert.Equal(KillerScene.LevelAmmo - 1, Ammo);
		Click(Hud, "ButtonFire", 0.5f);
		Assert.Equal(StickmanEnemyState.dead, enemies[0].stickmanEnemyState);
		Assert.Equal("1/2", Hud.enemiesCountText.text);
		Aim(1, 0.5f);
		Click(Hud, "ButtonFire", 0.5f);
		Click(Hud, "ButtonFire", 0.5f);
		Assert.True(game.levelCompleted);
		Assert.Equal("0/2", Hud.enemiesCountText.text);
		Assert.Equal(3 * KillerScene.BonusPerAmmo + CommonData.winMoney, GameData.instance.money);

		Click(Hud, "ButtonMenu", 0.3f);
		Click(Hud, "ButtonMainMenu");
		// The dialog's first button confirms the return to the menu.
		SinglentonMonoBehaviour<DialogController>.instance.buttons[0].buttonComponent.onClick.Invoke();
		Frames.Run(0.5f);
		Click(MenuCanvas.instance.mainGroup.transform, "ButtonDestroy");
		MenuLevelButton second = MenuScene.LevelButtons(MenuCanvas.instance.destroyButtonsGroup)[1];
		// The win has to show level 2 as unlocked before it is clicked.
		Assert.True(second.unlocked.gameObject.activeSelf && !second.locked.gameObject.activeSelf);
		second.GetComponent<Button>().onClick.Invoke();
		Frames.Step();
		Assert.Equal("Killer_2", SceneManager.GetActiveScene().name);
	}

	// A press with no ammo left fires nothing; the enemy's shots kill the player, which loses the
	// level once (level_fail) and asks to restart.
	[Fact]
	public void NoAmmoFiresNothingAndTheEnemysShotsLoseTheLevel()
	{
		KillerGC game = Load();
		StickmanEnemy second = game.enemies[1];
		Click(Hud, "ButtonWeapon");
		for (int i = 0; i < KillerScene.LevelAmmo; i++)
		{
			Click(Hud, "ButtonFire", 0.5f);
		}
		// One press for each round of LevelAmmo empties the gun.
		Assert.Equal(0, Ammo);
		Aim(1, 0.5f);
		Click(Hud, "ButtonFire", 0.5f);
		// The extra press, aimed at the second enemy, leaves its health full.
		Assert.Equal(KillerScene.EnemyHealth, second.health);
		Assert.False(game.stickmanPlayer.dead);
		Frames.Run(10f);
		Assert.True(game.stickmanPlayer.dead);
		// Assert.Single with a value demands exactly one level_fail among the logged names.
		Assert.Single(FirebaseAnalytics.LoggedEventNames, "level_fail");
		Assert.True(SinglentonMonoBehaviour<DialogController>.instance.dynamicDialog.activeSelf);
	}

	// The HUD's skip kills every enemy; its count reads 0/2.
	[Fact]
	public void SkipFromTheHudKillsBothEnemies()
	{
		KillerGC game = Load();
		StickmanEnemy[] enemies = game.enemies.ToArray();
		Run();
		// The menu has to be open for the skip button to be found.
		Click(Hud, "ButtonMenu", 0.3f);
		Click(Hud, "ButtonSkip");
		Assert.All(enemies, enemy => Assert.Equal(StickmanEnemyState.dead, enemy.stickmanEnemyState));
		Assert.Equal("0/2", Hud.enemiesCountText.text);
	}

	// A running level without a gun shows the weapon-locked notification for a while; one with a
	// gun opens the aiming.
	[Fact]
	public void RunningLevelsLockOrOpenTheWeapon()
	{
		Load("Parkour_1");
		Run();
		Click(Hud, "ButtonWeapon");
		Assert.True(Hud.weaponLockedNotification.gameObject.activeSelf);
		Assert.False(Hud.playerWeaponActivationGroup.activeSelf);
		Frames.Run(2f);
		Assert.False(Hud.weaponLockedNotification.gameObject.activeSelf);
		// Load resets everything again, so the second level starts clean.
		Load("Parkour_10");
		Run();
		Click(Hud, "ButtonWeapon");
		Assert.True(Hud.playerWeaponActivationGroup.activeSelf);
	}
}
