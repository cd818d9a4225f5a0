/*
 * Checks the edge rules that the JobTests scenarios rest on, using that class's helpers through a
 * static import: a hit by the wrong colour, a score crossing two goals at once, and a tied score
 * under a Russian locale.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static JobTests;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests {
	[Fact]
	public void WrongColourSparesTheMonsterAndBreaksTheCombo() {
		Begin("GameScene");
		GameObject monster = NextMonster();
		string key = monster.GetComponent<MonsterSpawn>().monsterName;
		// Picks a colour that cannot match the monster: Green for an R monster, Red for any other.
		Do("click " + ColourButton(key == "R" ? "G" : "R"));
		ShootAt(monster);
		WaitUntil(() => GameObject.Find("Missile(Clone)").transform.position.x > monster.transform.position.x - 0.4f, 3);
		// The point is added just before the missile ends and reaches the score before the
		// 0.3-second limit runs out.
		ComboController.Got(1);
		WaitUntil(() => GameObject.Find("Missile(Clone)") == null, 0.3f);
		Assert.Equal("1/5", Find<UILabel>("Score").text);
		Assert.Equal(1, monster.GetComponent<MonsterDamage>().health);
		Assert.True(monster.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void ScorePassingSeveralThresholdsDoublesEachTime() {
		Begin("GameScene");
		ComboController.Got(12);
		Do("wait 1.1");
		Assert.Equal("12/20", Find<UILabel>("Score").text);
		// 12 passes the goals of 5 and 10, so the goal doubles twice to 20. The count ends one
		// higher than the 3 left by a single passed goal.
		Assert.Equal("4", Find<UILabel>("RainbowCount").text);
	}

	[Fact]
	public void EqualScoreIsNoRecordAndRussianMachineReadsRussian() {
		string lang = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		try {
			Begin("GameScene");
			// BEST is set after Begin, since Begin clears all prefs.
			PlayerPrefs.SetInt("BEST", 3);
			ComboController.Got(3);
			Do("wait 1.1");
			WaitUntil(() => GameObject.Find("WinMessage(Clone)") != null, 30);
			Do("wait 0.02");
			Assert.Equal("Ваш результат : 3", Find<UILabel>("YourScore").text);
			Assert.Equal("Лучший результат : 3", Find<UILabel>("HiScore").text);
			Assert.Equal(("", "Arial"), (Find<UILabel>("Record").text, Find<UILabel>("Record").trueTypeFont.name));
			Assert.Equal(3, PlayerPrefs.GetInt("BEST"));
		}
		finally {
			// The old LANG value is restored even when the test fails, so tests run later see it.
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}
}
