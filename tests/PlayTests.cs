/*
 * Plays runs and checks the HUD, enemy spawning and movement, kills and their rewards, damage and
 * the game-over results. WaitFor, Kill, Hurt and Throw bring a run to a needed state. "touch A B"
 * steps act as contacts between two named objects, and Host.Frame advances a single frame.
 * Expected numbers allow a frame of slack wherever timing decides them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The HUD, enemies, kills, getting hurt and the game over.</summary>
public class PlayTests : GameTest
{
	[Fact]
	public void The_score_rises_a_point_every_fifth_of_a_second_of_play_only()
	{
		Begin();
		Play();
		// The first 1.1 seconds let scoring begin; over the next second five points are expected,
		// give or take one for frame timing.
		Run("wait 1.1");
		int score = Data.score;
		Run("wait 1");
		Assert.InRange(Data.score, score + 4, score + 6);
		Assert.Equal(Data.score.ToString(), Text("txtScore"));
		Assert.Equal("x0", Text("txtGod"));
		Assert.Equal("x1", Text("txtRevive"));
		// While paused the score must not move.
		Run("click btPause");
		score = Data.score;
		Run("wait 1");
		Assert.Equal(score, Data.score);
	}

	/// <summary>
	/// Each type spawns on its timer, runs at its speed, and stops while paused and once the game is
	/// over, with every scrolling layer; the attacker's slashes end the game.
	/// </summary>
	[Theory]
	[InlineData("Enemy1", 10f, 10f, "Enemy2")]
	[InlineData("Enemy2", 8f, 5.5f, "Enemy2")]
	[InlineData("Enemy3", 5f, 5.5f, "Enemy3")]
	[InlineData("Enemy4", 16f, 5.5f, "Enemy4")]
	[InlineData("Enemy5", 13f, 5.5f, "Enemy2")]
	public void Enemies_spawn_run_and_stop_while_paused_or_over(string type, float spawnAt, float speed, string attacker)
	{
		Begin();
		Play();
		var enemy = WaitFor(type + "(Clone)").transform;
		// The spawn must come within 0.2 seconds after its timer, for example between 16 and 16.2
		// seconds for Enemy4.
		Assert.InRange(Time.time, spawnAt, spawnAt + 0.2f);
		float x = enemy.position.x;
		Run("wait 0.5");
		// In half a second an enemy moves left by half its speed, within a quarter unit: 5 units
		// for Enemy1 at speed 10.
		Assert.InRange(enemy.position.x, x - speed / 2 - 0.25f, x - speed / 2 + 0.25f);
		Run("click btPause");
		x = enemy.position.x;
		Run("wait 1");
		Assert.Equal(x, enemy.position.x);
		Run("click Resume", "wait 0.1");
		// Hurt with the row's last column ends the game; after that the enemy and every scrolling
		// layer stay frozen.
		Hurt(attacker + "(Clone)");
		Assert.True(PlayerController.isGameover);
		x = enemy.position.x;
		Run("wait 1");
		Assert.Equal(x, enemy.position.x);
		Assert.All(new Behaviour[] { Bground1.back1, Bground2.back2, Pane1.pane1, Pane2.pane2, Road1.road1, Road2.road2 }, layer => Assert.False(layer.enabled));
	}

	[Fact]
	public void Enemies_spawn_sooner_once_the_score_is_high()
	{
		Begin();
		Play();
		// After 62 seconds the score is at least 250. Within the next 8.2 seconds the first Enemy3
		// is gone and another one is present.
		Run("wait 62");
		Assert.True(Data.score >= 250);
		var first = WaitFor("Enemy3(Clone)");
		Run("wait 8.2");
		Assert.False(first.activeInHierarchy);
		Assert.NotNull(Find("Enemy3(Clone)"));
	}

	/// <summary>
	/// A sword kill, then a dart kill of the next one of the type. Enemy1 and Enemy5 have no "hit"
	/// case, so an Enemy2 in the hit zone makes the player slash at them.
	/// </summary>
	[Theory]
	[InlineData("Enemy1", 1, "Dead", "Enemy2")]
	[InlineData("Enemy2", 2, "Dead2", "Enemy2")]
	[InlineData("Enemy3", 2, "Dead3", "Enemy3")]
	[InlineData("Enemy4", 2, "Dead4", "Enemy4")]
	[InlineData("Enemy5", 3, "Dead5", "Enemy2")]
	public void Sword_and_dart_kills_give_gold_by_type_a_kill_and_drain_the_hoa_chao_meter(string type, int gold, string dead, string slashed)
	{
		Begin(gold: 10);
		Play();
		var enemy = WaitFor(type + "(Clone)");
		Kill(type + "(Clone)", slashed + "(Clone)");
		// Run gold rises by the type's reward (1, 2, 2, 2 or 3), and the saved gold rises by the
		// same amount on top of the seeded 10.
		Assert.Equal(gold, Data.gold);
		Assert.Equal(10 + gold, Data.goldsave);
		Assert.Equal(1, Data.kill);
		Assert.Equal("x" + gold, Text("txtGod"));
		Assert.Equal(dead, enemy.GetComponent<Animator>().state);
		Assert.Contains("HITTEDENEMY", Playing());
		// One kill lowers the hoa chao fill by 1/60, to about 0.9833.
		Assert.Equal(1f - 1f / 60f, HoaChaoIm.cooldown1.fillAmount, 4);
		// The dead enemy is removed between 0.4 and 0.5 seconds after the kill.
		Run("wait 0.4");
		Assert.True(enemy.activeInHierarchy);
		Run("wait 0.1");
		Assert.False(enemy.activeInHierarchy);

		enemy = WaitFor(type + "(Clone)");
		Throw();
		Run($"touch {type}(Clone) Darts(Clone)");
		Assert.Equal(2 * gold, Data.gold);
		Assert.Equal(2, Data.kill);
		Assert.Equal(dead, enemy.GetComponent<Animator>().state);
		Assert.Contains("HITTEDENEMY", Playing());
		// After the dart kill the fill is 57/60, two sixtieths below the sword kill's 59/60.
		Assert.Equal(1f - 3f / 60f, HoaChaoIm.cooldown1.fillAmount, 4);
	}

	/// <summary>
	/// Past a score of 100 an Enemy5 spawns before the last one has left: the older one lands,
	/// shoots and dies with its own collider, body and animator, and the newer one is untouched.
	/// </summary>
	[Fact]
	public void An_enemy_lands_shoots_and_dies_alone_while_another_of_its_type_is_alive()
	{
		Begin();
		Play();
		// Frames run one at a time, up to 3000, until two Enemy5 clones exist; one more frame runs
		// before they are collected.
		for (int i = 0; i < 3000 && Host.Objects.Count(o => o.name == "Enemy5(Clone)") < 2; i++) Host.Frame();
		Host.Frame();
		var enemies = Host.Objects.Where(o => o.name == "Enemy5(Clone)").ToArray();
		Assert.Equal(2, enemies.Length);
		// The first listed clone is taken as the older one.
		var (older, newer) = (enemies[0], enemies[1]);
		Run("touch Enemy5(Clone) Road1", "touch Enemy5(Clone) ArrowZone");
		// Landing and the arrow zone make only the older clone's collider a trigger and its body
		// kinematic.
		Assert.True(older.GetComponent<BoxCollider2D>().isTrigger && older.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(newer.GetComponent<BoxCollider2D>().isTrigger || newer.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal("Slash5", older.GetComponent<Animator>().state);
		Throw();
		Run("touch Enemy5(Clone) Darts(Clone)");
		Assert.Equal("Dead5", older.GetComponent<Animator>().state);
		Assert.False(older.GetComponent<BoxCollider2D>().enabled);
		Assert.True(newer.GetComponent<BoxCollider2D>().enabled);
		Assert.Null(newer.GetComponent<Animator>().state);
		// Only the older clone's death pays: 3 gold, Enemy5's reward.
		Assert.Equal(3, Data.gold);
	}

	/// <summary>Enemy1 hurts on contact and is gone; Enemy2-4 hurt with their slash and stay.</summary>
	[Theory]
	[InlineData("Enemy1(Clone)", "Player")]
	[InlineData("Enemy2(Clone)", "SlashZone")]
	[InlineData("Enemy3(Clone)", "SlashZone")]
	[InlineData("Enemy4(Clone)", "SlashZone")]
	public void Slashes_and_contact_drain_a_tenth_of_health_and_show_the_hurt_face(string enemy, string target)
	{
		Begin();
		Play();
		var attacker = WaitFor(enemy);
		Run($"touch {enemy} {target}");
		// One hit drops health from 1 to 0.9 and shows the hurt face for less than 0.4 seconds.
		Assert.Equal(0.9f, HealthIm.cooldown.fillAmount, 4);
		Assert.Equal("avachar1kill", Image("AvatarImage").sprite.name);
		Run("wait 0.4");
		Assert.Equal("avachar1", Image("AvatarImage").sprite.name);
		// Only contact removes the enemy: an Enemy1 that touches Player is gone, while a slashing
		// enemy stays.
		Assert.Equal(target == "SlashZone", attacker.activeInHierarchy);
	}

	[Fact]
	public void The_Health50_bar_takes_hits_before_the_health_bar()
	{
		Begin(gold: 100);
		Run("click Play", "click PriceBT2", "click Go", "click YesHow");
		WaitFor("Enemy3(Clone)");
		// Five slashes use up the whole Health50 bar while the main bar stays full; the sixth is
		// the first to reach health.
		for (int hit = 1; hit <= 5; hit++) Run("touch Enemy3(Clone) SlashZone");
		Assert.Equal(0f, HealthIm50.cooldown50.fillAmount, 4);
		Assert.Equal(1f, HealthIm.cooldown.fillAmount);
		Run("touch Enemy3(Clone) SlashZone");
		Assert.Equal(0f, HealthIm50.cooldown50.fillAmount);
		Assert.Equal(0.9f, HealthIm.cooldown.fillAmount, 4);
	}

	[Fact]
	public void A_spare_revive_refills_health_and_moves_the_player_back_before_the_game_ends()
	{
		Begin(gold: 200);
		Run("click Play", "click PriceBT1", "click Go", "click YesHow");
		var player = Find("Player").transform;
		var start = player.position;
		// With PriceBT1 bought, revive starts at 2. The first fatal Hurt spends one, refills
		// health, moves the player 2 left and 7 up, and clears the Enemy3 on screen.
		Hurt();
		Assert.False(PlayerController.isGameover);
		Assert.Equal(1, Data.revive);
		Assert.Equal(1f, HealthIm.cooldown.fillAmount);
		Assert.Equal(start.x - 2f, player.position.x);
		Assert.Equal(start.y + 7f, player.position.y);
		Assert.Null(Find("Enemy3(Clone)"));

		// With revive at 1, the next fatal hit ends the game and leaves 0.
		Hurt("Enemy2(Clone)");
		Assert.True(PlayerController.isGameover);
		Assert.Equal(0, Data.revive);
	}

	[Fact]
	public void Game_over_stores_the_run_stops_everything_and_shows_the_results()
	{
		Begin(gold: 5);
		Play();
		WaitFor("Enemy2(Clone)");
		// One Enemy2 kill earns 2 gold, so the saved total becomes 5 + 2 = 7.
		Kill("Enemy2(Clone)");
		Hurt();
		Assert.True(PlayerController.isGameover);
		Assert.NotNull(Find("ResultPanel(Clone)"));
		// The results are filled in after a 1.6 second wait, when time stops and DIE plays.
		Run("wait 1.6");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("DIE", Playing());
		int best = PlayerPrefs.GetInt("highScorekey");
		// The stored best may trail the live score by one.
		Assert.InRange(best, Data.score - 1, Data.score);
		Assert.Equal(best.ToString(), Text("Scorenumber"));
		Assert.Equal(best.ToString(), Text("BestScoreNb"));
		Assert.Equal("1", Text("KillNb"));
		Assert.Equal("2", Text("GoldNb"));
		Assert.Equal(7, PlayerPrefs.GetInt("allgold"));

		// Escape on the results panel opens the Menu confirmation.
		Run("key Escape");
		Assert.NotNull(Find("MenuYes"));
	}

	[Fact]
	public void The_high_score_is_kept_unless_beaten()
	{
		// A stored best of 1000 is above anything this short run reaches, so it is kept and shown.
		PlayerPrefs.SetInt("highScorekey", 1000);
		Begin();
		Play();
		Hurt();
		Run("wait 1.6");
		Assert.Equal(1000, PlayerPrefs.GetInt("highScorekey"));
		Assert.Equal("1000", Text("BestScoreNb"));
	}

	[Fact]
	public void The_interstitial_shows_on_every_fifth_game_over_only()
	{
		Begin();
		Play();
		// Each pass ends a run and retries; only the fifth game over logs the interstitial.
		for (int over = 1; over <= 5; over++)
		{
			Hurt();
			Run("wait 1.6");
			Assert.Equal(over == 5, output.ToString().Contains("AdMob: interstitial shown"));
			Run("click Retry", "click RetryYes");
		}
	}
}
