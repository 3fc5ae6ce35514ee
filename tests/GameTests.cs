/*
 * Exercises the game and equip scenes, plus three game components on their own. StartGame and
 * Equip begin from Setup.Fresh; the scene tests advance simulated time with wait commands and
 * click cards by name. The component tests build bare objects with Body and step Engine frames
 * directly, and Equip captures stderr to read the equipment messages.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	static SceneManager_game StartGame()
	{
		Setup.Fresh();
		Player.Start("game");
		return GameObject.Find("SceneManager").GetComponent<SceneManager_game>();
	}

	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	static int Score(GameObject p) { return p.GetComponent<player>().score; }

	[Fact]
	public void Game_turn_banner_card_shot_bounce_and_next_turn()
	{
		SceneManager_game game = StartGame();
		CardSelector cards = game.cardSelector.GetComponent<CardSelector>();
		Assert.False(cards.cards[0].activeInHierarchy);
		// After 5 seconds the attack banner sits near x 0 (checked to one decimal place) in
		// ATTACKING. Three seconds later it is at 700, the mode is CARDPICK and the cards are
		// shown.
		Setup.Run("wait 5");
		Assert.Equal(0f, game.attackObj.transform.localPosition.x, 1);
		Assert.Equal(SceneManager_game.GAMEMODE.ATTACKING, game.gameMode);
		Setup.Run("wait 3");
		Assert.Equal(700f, game.attackObj.transform.localPosition.x);
		Assert.Equal(SceneManager_game.MODE.CARDPICK, game.mode);
		Assert.True(cards.cards[2].activeInHierarchy);

		// Picking card2 moves the selector to RESULT and hides the other cards; one frame later a
		// ball exists moving at z -3 with a small x.
		Setup.Run("click card2");
		Assert.Equal(CardSelector.STATE.RESULT, cards.state);
		Assert.False(cards.cards[1].activeInHierarchy);
		Engine.RunFrame();
		Rigidbody ball = GameObject.FindGameObjectsWithTag("ball")[0].rigidbody;
		Assert.Equal(-3f, ball.velocity.z);
		Assert.InRange(ball.velocity.x, -1f, 1f);
		// Aimed at player2: its ReflectManager sends the ball back, past the bottom line.
		ball.velocity = new Vector3(0.6f, 0, -3);
		Setup.Run("wait 1");
		// The bounce scores nothing, turnNum reads 1 and play passes to DEFFENDING; after 3 more
		// seconds the cards show again for the next turn.
		Assert.True(ball.velocity.z > 0);
		Assert.Equal(1, game.turnNum);
		Assert.Equal(0, Score(game.player1) + Score(game.player2));
		Assert.Equal(SceneManager_game.GAMEMODE.DEFFENDING, game.gameMode);
		Setup.Run("wait 3");
		Assert.True(cards.cards[0].activeInHierarchy);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Game_goals_raise_the_attacker_then_the_defender()
	{
		SceneManager_game game = StartGame();
		// Setting aimX to 0 fixes the AI's aim. Card1 must score for player1 and, in the next
		// turn, card3 for player2, with both score labels following and turnNum still reading 1.
		game.GetComponent<AI>().aimX = 0;
		Setup.Run("wait 8", "click card1", "wait 3");
		Assert.Equal(1, Score(game.player1));
		Assert.Equal(0, Score(game.player2));
		Assert.Equal("1", Label("Label_score1"));
		Assert.Equal("0", Label("Label_score2"));
		Setup.Run("wait 3.5", "click card3", "wait 3");
		Assert.Equal(1, Score(game.player2));
		Assert.Equal("1", Label("Label_score2"));
		Assert.Equal(1, game.turnNum);
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// Returns everything written to stderr while the equip scene starts and the given commands
	/// run; stderr is restored even if a command throws.
	/// </summary>
	static string Equip(params string[] commands)
	{
		TextWriter err = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			Setup.Fresh();
			Player.Start("equip");
			Setup.Run(commands);
		}
		finally { Console.SetError(err); }
		return log.ToString();
	}

	[Fact]
	public void EquipItems_equips_known_ids_warns_unknown_and_goes()
	{
		// With no commands, the log names Sword and Helmet but no Shield, warns about item ID 99,
		// and the EquipItems component is gone afterwards.
		string log = Equip();
		Assert.Contains(" Sword (level ", log);
		Assert.Contains(" Helmet (level ", log);
		Assert.DoesNotContain("Shield", log);
		Assert.Contains("Warning: Can't resolve the item ID of 99", log);
		Assert.Null(GameObject.Find("Equipment").GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItem_equips_from_the_database_on_click()
	{
		// After the random click the log holds exactly four lines, and the fourth names one of the
		// four item types with its level and target.
		string log = Equip("click Button_random");
		string[] lines = log.Trim().Split('\n');
		Assert.Equal(4, lines.Length);
		Assert.Matches(@"^Equipment equips \w+ (Sword|Shield|Helmet|Boots) \(level \d+\) on \w+$", lines[3]);
		Assert.Empty(Engine.errors);
	}

	static GameObject Body<T>(string name, Vector3 pos) where T : Collider, new()
	{
		GameObject g = new GameObject(name);
		g.transform.position = pos;
		g.AddComponent<T>();
		return g;
	}

	[Fact]
	public void ReflectManager_bounces_a_ball_back_along_the_normal()
	{
		Setup.Fresh();
		// The ball starts one unit from the wall, moving at z -3 with no gravity. With
		// reflectScale 0.5 its velocity must become exactly +1.5, that is -(-3) × 0.5, and it must
		// stay beyond z 0.5.
		Body<CapsuleCollider>("wall", Vector3.zero).AddComponent<ReflectManager>().reflectScale = 0.5f;
		Rigidbody ball = Body<SphereCollider>("ball", new Vector3(0, 0, 1)).AddComponent<Rigidbody>();
		ball.useGravity = false;
		ball.velocity = new Vector3(0, 0, -3);
		Engine.RunSeconds(0.5f);
		Assert.Equal(new Vector3(0, 0, 1.5f), ball.velocity);
		Assert.True(ball.transform.position.z > 0.5f);
	}

	[Fact]
	public void Outcheck_manager_hides_outside_and_restores_inside()
	{
		Setup.Fresh();
		GameObject p = Body<CapsuleCollider>("player", Vector3.zero);
		MeshRenderer mesh = p.AddComponent<MeshRenderer>();
		Outcheck_manager check = p.AddComponent<Outcheck_manager>();
		check.min_x = -1;
		check.max_x = 1;
		// x values of 1.5 and -1.5 fall outside [-1, 1] and disable the collider and renderer; x =
		// 1 exactly counts as inside and re-enables both.
		foreach (float x in new[] { 1.5f, -1.5f, 1f })
		{
			p.transform.position = new Vector3(x, 0, 0);
			Engine.RunFrame();
			bool inside = x == 1f;
			Assert.Equal(inside, p.GetComponent<CapsuleCollider>().enabled);
			Assert.Equal(inside, mesh.enabled);
		}
	}

	[Fact]
	public void DetailFunc_isGoal_strict_edges_and_CheckFinish_turn()
	{
		Setup.Fresh();
		DetailFunc_game f = new GameObject("f").AddComponent<DetailFunc_game>();
		GameObject parent = new GameObject("ballParent");
		parent.transform.position = new Vector3(5, 0, 5);
		// Balls are placed locally under a parent at (5, 0, 5); the ball at local (0, 0) counts as
		// inside the -1..1 box.
		Func<float, float, GameObject> ball = (x, z) =>
		{
			GameObject b = new GameObject("ball");
			b.transform.parent = parent.transform;
			b.transform.localPosition = new Vector3(x, 0, z);
			return b;
		};
		GameObject inside = ball(0, 0);
		Assert.True(f.isGoal(-1, 1, 1, -1, new[] { inside }));
		// A ball on any edge is not a goal, so the bounds are strict, but one inside ball anywhere
		// in the array is enough; an empty array is never a goal.
		foreach (GameObject edge in new[] { ball(-1, 0), ball(1, 0), ball(0, 1), ball(0, -1) })
		{
			Assert.False(f.isGoal(-1, 1, 1, -1, new[] { edge }));
			Assert.True(f.isGoal(-1, 1, 1, -1, new[] { edge, inside }));
		}
		Assert.False(f.isGoal(-1, 1, 1, -1, new GameObject[0]));

		// With line -4, an empty array or balls at -4 and -5 finish the turn, while one ball at
		// -3.9 keeps it going.
		Assert.True(f.CheckFinish_turn(-4, new GameObject[0]));
		Assert.True(f.CheckFinish_turn(-4, new[] { ball(0, -4), ball(0, -5) }));
		Assert.False(f.CheckFinish_turn(-4, new[] { ball(0, -5), ball(0, -3.9f) }));
	}
}
