using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9-13: the HUD, enemies, kills, getting hurt and the game over.</summary>
public class PlayTests : GameTest
{
	[Fact]
	public void The_score_rises_a_point_every_fifth_of_a_second_of_play_only()
	{
		Begin();
		Play();
		Run("wait 1.1");
		int score = Data.score;
		Run("wait 1");
		Assert.InRange(Data.score, score + 4, score + 6);
		Assert.Equal(Data.score.ToString(), Text("txtScore"));
		Assert.Equal("x0", Text("txtGod"));
		Assert.Equal("x1", Text("txtRevive"));
		Run("click btPause");
		score = Data.score;
		Run("wait 1");
		Assert.Equal(score, Data.score);
	}

	[Fact]
	public void Enemies_spawn_run_stop_while_paused_and_are_removed_past_the_bounds()
	{
		Begin();
		Play();
		var enemy = WaitFor("Enemy3(Clone)");
		Assert.InRange(Time.time, 5f, 5.2f);
		float x = enemy.transform.position.x;
		Run("wait 0.5");
		Assert.InRange(enemy.transform.position.x, x - 3f, x - 2.5f);
		Run("click btPause");
		x = enemy.transform.position.x;
		Run("wait 1");
		Assert.Equal(x, enemy.transform.position.x);
		Run("click Resume", "wait 8");
		Assert.False(enemy.activeInHierarchy);
	}

	[Fact]
	public void Enemies_spawn_sooner_once_the_score_is_high()
	{
		Begin();
		Play();
		Data.score = 300;
		var first = WaitFor("Enemy3(Clone)");
		Run("wait 8.2");
		Assert.False(first.activeInHierarchy);
		Assert.NotNull(Find("Enemy3(Clone)"));
	}

	[Fact]
	public void Sword_and_dart_kills_give_gold_by_type_a_kill_and_drains_the_hoa_chao_meter()
	{
		Begin(gold: 10);
		Play();
		var enemy = WaitFor("Enemy3(Clone)");
		Kill("Enemy3(Clone)");
		Assert.Equal(2, Data.gold);
		Assert.Equal(12, Data.goldsave);
		Assert.Equal(1, Data.kill);
		Assert.Equal("Dead3", enemy.GetComponent<Animator>().state);
		Assert.Contains("HITTEDENEMY", Playing());
		Assert.Equal(1f - 1f / 60f, HoaChaoIm.cooldown1.fillAmount, 4);
		Run("wait 0.5");
		Assert.False(enemy.activeInHierarchy);

		WaitFor("Enemy1(Clone)");
		Throw();
		Run("touch Enemy1(Clone) Darts(Clone)");
		Assert.Equal(3, Data.gold);
		WaitFor("Enemy5(Clone)");
		Throw();
		Run("touch Enemy5(Clone) Darts(Clone)");
		Assert.Equal(6, Data.gold);
		Assert.Equal(3, Data.kill);
	}

	[Fact]
	public void Slashes_and_contact_drain_a_tenth_of_health_and_show_the_hurt_face()
	{
		Begin();
		Play();
		WaitFor("Enemy3(Clone)");
		Run("touch Enemy3(Clone) SlashZone");
		Assert.Equal(0.9f, HealthIm.cooldown.fillAmount, 4);
		Assert.Equal("avachar1kill", Image("AvatarImage").sprite.name);
		Run("wait 0.4");
		Assert.Equal("avachar1", Image("AvatarImage").sprite.name);

		var enemy1 = WaitFor("Enemy1(Clone)");
		Run("touch Enemy1(Clone) Player");
		Assert.Equal(0.8f, HealthIm.cooldown.fillAmount, 4);
		Assert.False(enemy1.activeInHierarchy);
	}

	[Fact]
	public void The_Health50_bar_takes_hits_before_the_health_bar()
	{
		Begin(gold: 100);
		Run("click Play", "click PriceBT2", "click Go", "click YesHow");
		WaitFor("Enemy3(Clone)");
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
		Hurt();
		Assert.False(PlayerController.isGameover);
		Assert.Equal(1, Data.revive);
		Assert.Equal(1f, HealthIm.cooldown.fillAmount);
		Assert.Equal(start.x - 2f, player.position.x);
		Assert.Equal(start.y + 7f, player.position.y);
		Assert.Null(Find("Enemy3(Clone)"));

		Hurt("Enemy2(Clone)");
		Assert.True(PlayerController.isGameover);
		Assert.Equal(0, Data.revive);
	}

	[Fact]
	public void Game_over_stores_the_run_stops_everything_and_shows_the_results()
	{
		Begin(gold: 5);
		Play();
		Run("wait 2");
		Hurt();
		Assert.True(PlayerController.isGameover);
		Assert.NotNull(Find("ResultPanel(Clone)"));
		Run("wait 1.6");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("DIE", Playing());
		int best = PlayerPrefs.GetInt("highScorekey");
		Assert.InRange(best, Data.score - 1, Data.score);
		Assert.Equal(best.ToString(), Text("Scorenumber"));
		Assert.Equal(best.ToString(), Text("BestScoreNb"));
		Assert.Equal("0", Text("KillNb"));
		Assert.Equal(5, PlayerPrefs.GetInt("allgold"));
		Assert.Equal(0f, Enemy3.speed);
		Assert.False(Bground1.back1.enabled);

		Run("key Escape");
		Assert.NotNull(Find("MenuYes"));
	}

	[Fact]
	public void The_high_score_is_kept_unless_beaten()
	{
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
		for (int over = 1; over <= 5; over++)
		{
			Hurt();
			Run("wait 1.6");
			Assert.Equal(over == 5, output.ToString().Contains("AdMob: interstitial shown"));
			Run("click Retry", "click RetryYes");
		}
	}
}
