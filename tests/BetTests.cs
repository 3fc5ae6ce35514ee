using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

// The bet simulator played through the player's scenes, and the rules its jobs rest on.
public class BetTests
{
	/// <summary>
	/// Looked up on every use rather than kept. GameObject.Find returns only a live, active,
	/// non-prefab object, so this throws when no 0_user is in play.
	/// </summary>
	static User user { get { return GameObject.Find("0_user").GetComponent<User>(); } }
	/// <summary>
	/// First throws when no nation has that name, so a misspelt country fails the test here.
	/// </summary>
	static GameObject Nation(string name) { return user.country32.nations.First(n => n.name == name).gameObject; }
	/// <summary>
	/// "n" plus twelve hex digits gives thirteen letters and digits. That fits the join's 4 to 14
	/// characters and its letters-and-digits rule, and the nickname is new on every run, so the
	/// server has not seen it.
	/// </summary>
	static string Nick() { return "n" + Guid.NewGuid().ToString("N").Substring(0, 12); }

	// Title, Start, the first country shown (Algeria on a fresh run), then the stake entry.
	static void ToStake()
	{
		Player.Start("0_Title");
		Setup.Run("wait 2", "click Start", "wait 1", "click Next", "click ClickHere");
	}

	/// <summary>
	/// Enters the stake, then clicks Next seven times, six seconds apart. Callers expect to be in
	/// 4_Result afterwards, with every team's three group games played.
	/// </summary>
	static void BetAndPlayGroups(string stake)
	{
		Setup.Run("type InputMoney " + stake, "click Next", "wait 4");
		for (int i = 0; i < 7; i++) Setup.Run("click Next", "wait 6");
	}

	[Fact]
	public void First_run_flag_popup_saves_the_chosen_country()
	{
		Setup.Fresh();
		Player.Start("0_Title");
		string list = Setup.Run("wait 2", "show Popup_Flag");
		Assert.Contains("LabelName: Brazil\nLabelName: Croatia\nLabelName: Mexico", list);
		Assert.DoesNotContain("South Korea", list);
		Assert.False(GameObject.Find("FlagItem(Clone)").transform.parent.GetChild(20).GetComponent<BoxCollider>().enabled);
		// Toggle 1 is clicked, then Toggle 3. The later choice replaces the earlier, so Mexico,
		// the third country in the list, is saved.
		Setup.Run("click Toggle 1", "click Toggle 3", "click OK", "wait 2");
		Assert.Equal("Mexico", PlayerPrefs.GetString("country"));
		Assert.Null(GameObject.Find("Popup_Flag"));

		// After Engine.Reset the title no longer asks for a country, and the saved choice is
		// loaded into the User.
		Engine.Reset();
		Player.Start("0_Title");
		Assert.DoesNotContain("Choose your country", Setup.Run("wait 2", "show"));
		Assert.Equal("Mexico", user.user_country);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Start_goes_to_select_with_100_or_more_and_to_recharge_below()
	{
		Setup.Fresh();
		PlayerPrefs.SetString("money", "100");
		Player.Start("0_Title");
		// A balance of exactly 100 is enough to reach 1_select.
		Assert.Contains("scene 1_select", Setup.Run("wait 2", "click Start", "click Right", "show Title"));
		Assert.Equal(new[] { "no active object Right" }, Engine.errors);	// 1_select has started: its arrows wait half a second

		PlayerPrefs.SetString("money", "99");
		Engine.Reset();
		Player.Start("0_Title");
		// With 99 the game stays on the title and shows the toast; the recharge scene follows only
		// after the wait.
		string s = Setup.Run("wait 2", "click Start", "show Toast");
		Assert.Contains("scene 0_Title\nToast: Not Enough Money! Move to Recharge.", s);
		Assert.Contains("scene 5_Recharge", Setup.Run("wait 3", "show LabelMoney"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Recharge_pays_2000_after_11_seconds()
	{
		Setup.Fresh();
		PlayerPrefs.SetString("money", "40");
		Player.Start("0_Title");
		Setup.Run("wait 2", "click Start", "wait 3.1");
		Assert.Contains("LabelTime: You will get $2000 after 10s", Setup.Run("wait 0.5", "show LabelTime"));
		Assert.Equal("40", PlayerPrefs.GetString("money"));
		// With the earlier waits this goes past 11 seconds. The $2000 is added to the 40 and saved
		// at once as 2040, and the label shows it with a thousands comma.
		string s = Setup.Run("wait 10.6", "show");
		Assert.Contains("LabelTime: You got $2000!!", s);
		Assert.Contains("LabelMoney: $2,040", s);
		Assert.Equal("2040", PlayerPrefs.GetString("money"));
		Assert.Contains("scene 0_Title", Setup.Run("click Next", "show LabelMoney"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Stake_checks_toast_and_a_good_stake_is_taken_off_the_balance()
	{
		Setup.Fresh();
		ToStake();
		Assert.Equal("Algeria", user.bet_country.name);
		// Typing alone updates the payout label after a short wait, before Next is clicked.
		Assert.Contains("OddVal1: $ 501000", Setup.Run("type InputMoney 1000", "wait 0.1", "show OddVal1"));
		string[][] cases = {
			new[] { "abc", "Please fill numbers in the blanks." },
			new[] { "99", "Please enter $100 or more" },
			new[] { "20001", "Please enter less than $20,000." },
			new[] { "3001", "Not enough money. You only have $ 3000." } };
		// Every case starts from the same balance of 3000: not a number, below 100, above 20,000,
		// above the balance. Each one stays in 1_select, shows its toast and empties the entry's
		// label.
		foreach (string[] c in cases)
		{
			string s = Setup.Run("type InputMoney " + c[0], "click Next", "show");
			Assert.Contains("scene 1_select", s);
			Assert.Contains("Toast: " + c[1], s);
			Assert.Contains("\nLabel: \n", s);
		}
		// None of the rejected stakes touched the balance.
		Assert.Equal("3000", user.money);

		// Staking the whole 3000 is allowed. It leaves 0 both on screen and in PlayerPrefs, and
		// the stake and the country are recorded.
		string done = Setup.Run("type InputMoney 3000", "click Next", "wait 0.2", "show LabelMoney");
		Assert.Contains("scene 2_lookingTables\nLabelMoney: $0", done);
		Assert.Equal(3000, user.bettedMoney);
		Assert.Equal("0", PlayerPrefs.GetString("money"));
		Assert.Equal("Algeria", PlayerPrefs.GetString("last_country"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Three_group_rounds_end_in_the_result_the_bet_countrys_rank_gives()
	{
		Setup.Fresh();
		ToStake();
		BetAndPlayGroups("1000");
		string s = Setup.Run("show");
		Assert.Contains("scene 4_Result", s);
		Assert.Contains("LabelTeam: Algeria", s);
		CountryODD odd = user.bet_country.GetComponent<CountryODD>();
		int rank = user.bet_country.GetComponent<TeamRecord>().rank;
		// Rank 1 gives WIN_GROUP, rank 2 gives QUALIFY, and any lower rank gives LOSE.
		Assert.Equal(rank == 1 ? User.RESULT.WIN_GROUP : rank == 2 ? User.RESULT.QUALIFY : User.RESULT.LOSE, user.result);
		// A win pays the odd times the stake, cut to an int; for example, an odd of 2.5 on the
		// stake of 1000 would read You win $2500.
		Assert.Contains(rank > 2 ? "Toast: You lost" : "Toast: You win $" + (int)((rank == 1 ? odd.odd_win_Group : odd.odd_qualify_Group) * 1000) + " Would you continue?", s);
		Assert.Contains(rank > 2 ? "Next: Next" : "Yes: Yes\nNo: No", s);

		// Every group ranked its four 1 to 4 by points; the first two hold the 16 bracket slots.
		foreach (IGrouping<string, TeamRecord> g in user.country32.nations.Select(n => n.GetComponent<TeamRecord>()).GroupBy(t => t.GetComponent<CountryODD>().GROUP))
		{
			TeamRecord[] byRank = g.OrderBy(t => t.rank).ToArray();
			// Each group's ranks are 1, 2, 3 and 4, once each, and points never rise as the rank
			// number grows.
			Assert.Equal(new[] { 1, 2, 3, 4 }, byRank.Select(t => t.rank));
			for (int i = 1; i < 4; i++) Assert.True(byRank[i - 1].points >= byRank[i].points);
			Assert.All(g, t => Assert.Equal(3, t.gameNum));
			Assert.Equal(-1, byRank[3].treeNum);
		}
		Assert.Equal(Enumerable.Range(0, 16), user.country32.nations.Select(n => n.GetComponent<TeamRecord>().treeNum).Where(n => n >= 0).OrderBy(n => n));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Result_yes_no_next_pay_as_the_result_scene_says()
	{
		Setup.Fresh();
		Player.Start("0_Title");
		Setup.Run("wait 1");
		CountryODD brazil = Nation("Brazil").GetComponent<CountryODD>();
		// Balance 2000 after a stake of 1000: yes keeps the stake in play, no and next take the winnings.
		object[][] cases = {
			new object[] { User.RESULT.QUALIFY, "Yes", 1000 + (int)(brazil.odd_qualify_Group * 1000), "3_tournement" },
			new object[] { User.RESULT.WIN_GROUP, "No", 2000 + (int)(brazil.odd_win_Group * 1000), "0_Title" },
			new object[] { User.RESULT.WIN_CUP, "Next", 2000 + (int)(brazil.odd_winWorldCup * 1000), "0_Title" },
			new object[] { User.RESULT.LOSE, "Next", 2000, "0_Title" } };
		// Yes saves the 2000 less the stake of 1000, plus the winnings, and opens the knockout
		// scene. No and Next add the winnings to the full 2000 and go back to the title, while a
		// loss adds nothing.
		foreach (object[] c in cases)
		{
			// The User is set directly before each case, and 4_Result is started fresh so that it
			// reads this state.
			user.money = "2000";
			user.bettedMoney = 1000;
			user.bet_country = brazil.gameObject;
			user.result = (User.RESULT)c[0];
			Player.Start("4_Result");
			Assert.Contains("scene " + c[3], Setup.Run("click " + c[1], "show LabelMoney"));
			Assert.Equal(c[2].ToString(), PlayerPrefs.GetString("money"));
		}

		// Below $100 after a loss: the recharge.
		user.money = "99";
		user.result = User.RESULT.LOSE;
		Player.Start("4_Result");
		Assert.Contains("scene 5_Recharge", Setup.Run("click Next", "show LabelMoney"));

		// Winnings over $10,000 are sent to the ranking first; without the server the result stays.
		user.bettedMoney = 10000;
		user.result = User.RESULT.WIN_GROUP;
		Player.Start("4_Result");
		string s = Setup.Run("click No", "wait 0.1", "show");
		Assert.Contains("scene 4_Result", s);
		Assert.Contains("Msg: Network error", s);
		Assert.Equal("99", PlayerPrefs.GetString("money"));
		// The result scene is still open, so No is clicked again once the server is running; the
		// winnings are then added to the 99.
		Setup.WithServer();
		Assert.Contains("scene 0_Title", Setup.Run("click No", "wait 0.1", "show LabelMoney"));
		Assert.Equal((99 + (int)(brazil.odd_win_Group * 10000)).ToString(), PlayerPrefs.GetString("money"));
	}

	[Fact]
	public void Knockout_rounds_reach_a_winner()
	{
		Setup.Fresh();
		Setup.WithServer();
		ToStake();
		// The others play with ability 0, so Algeria (the bet) wins every game it plays.
		foreach (JNation n in user.country32.nations)
			if (n.name != "Algeria") n.GetComponent<CountryODD>().ability = 0;
		BetAndPlayGroups("100");
		Assert.Equal(User.RESULT.WIN_GROUP, user.result);
		Assert.Contains("scene 3_tournement", Setup.Run("click Yes", "wait 6", "show LabelMoney"));
		Assert.Equal("3900", user.money);

		Bet_Tournement_detailFuncs rounds = GameObject.Find("TournamentManager").GetComponent<Bet_Tournement_detailFuncs>();
		GameObject[] before = null;
		// n takes the values 8, 4, 2 and 1: the round of sixteen, the quarter-finals, the
		// semi-finals and the final. Each round is played by clicking Next and waiting eight
		// seconds.
		for (int n = 8; n >= 1; n /= 2)
		{
			GameObject[] matches = rounds.nowMatchs;
			Assert.Equal(n, matches.Length);
			Setup.Run("click Next", "wait 8");
			foreach (GameObject m in matches)
			{
				matchManager match = m.GetComponent<matchManager>();
				Assert.Contains(match.winTeam, match.countrys.Select(c => c.GetComponent<Tournament_countryManager>().country));
				// From the second round on, each match's first team is one of the previous round's
				// winners.
				if (before != null) Assert.Contains(match.countrys[0].GetComponent<Tournament_countryManager>().country, before.Select(b => b.GetComponent<matchManager>().winTeam));
			}
			before = matches;
			// Another Next moves on to the next round. It is skipped after the final, so the
			// winner stays on screen.
			if (n > 1) Setup.Run("click Next", "wait 8");
		}
		Assert.Contains("LabelWinner: Algeria", Setup.Run("show Winner"));
		Assert.Contains("Toast: You win $50100", Setup.Run("click Next", "wait 0.1", "show Toast"));
		Assert.Contains("scene 0_Title", Setup.Run("click Next", "wait 0.1", "show LabelMoney"));
		// The 50100 won is added to the 3900 left after the group stage: 3900 + 50100 = 54000.
		Assert.Equal("54000", PlayerPrefs.GetString("money"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Join_checks_the_nickname_and_joins()
	{
		Setup.Fresh();
		Setup.WithServer();
		Player.Start("0_Title");
		Setup.Run("wait 2", "click Rank", "wait 1");
		string[][] cases = {
			new[] { "", "Please type your nickname" },
			new[] { "ab cd", "Please do not type space." },
			new[] { "ab_cd", "Please type only alphabet and numeric characters." },
			new[] { "abcdefghijklmno", "Nickname can not exceed 14 characters." },
			new[] { "abc", "nickname length cannot be less than 4." } };
		// Each bad nickname is refused on the title with its own toast, in this order: empty, a
		// space inside, other characters, too long, too short.
		foreach (string[] c in cases)
			Assert.Contains("scene 0_Title\nToast: " + c[1], Setup.Run("type InputID " + c[0], "click JoinOK", "show Toast"));
		string nick = Nick();
		// The nickname is typed with spaces around it and saved without them.
		Assert.Contains("scene 6_Ranking", Setup.Run("type InputID  " + nick + " ", "click JoinOK", "show LabelMoney"));
		Assert.Equal(nick, PlayerPrefs.GetString("id"));
		Assert.Equal("true", PlayerPrefs.GetString("is_logined"));

		// A fresh run against the same server refuses the nickname that is already taken, and no
		// id is saved.
		Setup.Fresh();
		Setup.WithServer();
		Player.Start("0_Title");
		Assert.Contains("Toast: This nickname already exists", Setup.Run("wait 2", "click Rank", "type InputID " + nick, "click JoinOK", "show Toast"));
		Assert.Equal("", PlayerPrefs.GetString("id"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public async Task Ranking_lists_the_players_of_the_server()
	{
		Setup.Fresh();
		Setup.WithServer();
		string nick = Nick();
		PlayerPrefs.SetString("id", nick);
		PlayerPrefs.SetString("is_logined", "true");
		PlayerPrefs.SetString("money", "987654321");
		PlayerPrefs.SetString("country", "Japan");
		Player.Start("0_Title");
		Setup.Run("wait 2");
		// Sent directly, with no wait, so the check below sees at once whether the click started a
		// tween on the Join panel.
		GameObject.Find("Rank").SendMessage("OnClick");
		Assert.False(LeanTween.isTweening(Join.instace.gameObject));	// a joined player is not asked to join
		string s = Setup.Run("wait 1", "show");
		Assert.Contains("scene 6_Ranking", s);
		// The list line shows the rank, the nickname and the score with no separators.
		Assert.Contains("LabelRank: 1.\nLabelNick: " + nick + "\nLabelScore: $ 987654321\n", s);
		Assert.Contains("LabelMyInfo: Your score is $987654321! Your ranking is 1!! Cheer up!!!", s);
		Assert.Equal("Japan", GameObject.Find("RankingItem(Clone)").GetComponent<RankingList_Item>().spriteFlag.spriteName);
		Assert.Empty(Engine.errors);

		// A server that takes the score but fails the list: the network error, then the title.
		WebApplication scoreOnly = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0" });
		scoreOnly.MapPost("/apps/brazil_sim/update_ranking.php", () => "success");
		await scoreOnly.StartAsync();
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", new Uri(scoreOnly.Urls.First()).Authority);
		Player.Start("0_Title");
		Assert.Contains("scene 6_Ranking\nLabelMoney: $987,654,321\nToast: Network error", Setup.Run("wait 2", "click Rank", "wait 1", "show"));
		// After the error, the ranking scene goes back to the title by itself within two seconds.
		Assert.Contains("scene 0_Title", Setup.Run("wait 2", "show LabelMoney"));
		await scoreOnly.StopAsync();
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Sound_toggle_starts_off_and_tints_the_chosen_label()
	{
		Setup.Fresh();
		Player.Start("0_Title");
		ToggleManager sound = GameObject.Find("Sound").GetComponent<ToggleManager>();
		Assert.False(sound.values);
		// Assert.Equal compares the floats exactly, so the label must be given exactly these
		// values.
		Color green = new Color(0.55f, 0.82f, 0.55f);
		Setup.Run("click Sound");
		Assert.Equal(green, sound.labelOn.color);
		Assert.Equal(Color.white, sound.labelOff.color);
		// A second click moves the tint to the other label.
		Setup.Run("click Sound");
		Assert.Equal(green, sound.labelOff.color);
		Assert.Equal(Color.white, sound.labelOn.color);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Escape_and_back_buttons_return_to_the_title()
	{
		Setup.Fresh();
		// Escape from Notice, from the scene behind Start and from Poll each lead to the title,
		// and so does Back from Poll.
		Player.Start("Notice");
		Assert.Contains("scene 0_Title", Setup.Run("key escape", "show LabelMoney"));
		foreach (string go in new[] { "click Start", "click Poll" })
			Assert.Contains("scene 0_Title", Setup.Run("wait 2", go, "key escape", "show LabelMoney"));
		Assert.Contains("scene 0_Title", Setup.Run("wait 2", "click Poll", "click Back", "show LabelMoney"));
		Player.Start("Notice");
		Assert.Contains("scene 0_Title", Setup.Run("click Next", "show LabelMoney"));
		Setup.Run("wait 2", "click Quit");
		Assert.True(Engine.quit);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GameSimulation_points_goals_and_tie_break_keys()
	{
		Setup.Fresh();
		TeamRecord a = Team(80), b = Team(60);
		int[] count = new int[3];
		// 3000 games give counts steady enough for the ranges checked at the end.
		for (int i = 0; i < 3000; i++)
		{
			// Refresh before each game, so the asserts see the record of this game alone.
			a.Refresh();
			b.Refresh();
			GameSimulation gs = new GameSimulation();
			// goOneGame updates both records; the winner's goals stay between 1 and 4.
			gs.goOneGame(a, b, 4);
			int x = a.lastGame_goal, y = b.lastGame_goal;
			count[(int)gs.result]++;
			if (gs.result == GameSimulation.RESULT.WIN) { Assert.InRange(x, 1, 4); Assert.InRange(y, 0, x - 1); Assert.Equal((3, 0, 1, 1), (a.point, b.point, a.win, b.lost)); }
			if (gs.result == GameSimulation.RESULT.DRAW) { Assert.InRange(x, 0, 3); Assert.Equal(x, y); Assert.Equal((1, 1, 1, 1), (a.point, b.point, a.draw, b.draw)); }
			if (gs.result == GameSimulation.RESULT.LOSE) { Assert.InRange(y, 1, 4); Assert.InRange(x, 0, y - 1); Assert.Equal((0, 3, 1, 1), (a.point, b.point, a.lost, b.win)); }
			// goal1 holds a team's own goals and goal2 the goals against, so the two records
			// mirror each other.
			Assert.Equal((x, y, y, x), (a.goal1, a.goal2, b.goal1, b.goal2));
			// points = league points + goal difference / 100 + goals / 10000 + noise of -3..2 / 100000
			foreach (TeamRecord t in new[] { a, b })
				Assert.InRange(t.points - (t.point + (t.goal1 - t.goal2) / 100f + t.goal1 / 10000f), -3.2e-5f, 2.2e-5f);
		}
		// 80 against 60: a win below 50, a draw below 110, of 140.
		Assert.InRange(count[0], 3000 * 50 / 140 - 150, 3000 * 50 / 140 + 150);
		// 3000 * 50 / 140 is 1071 in integer division, so wins must fall within 921..1221. For
		// draws, 3000 * 60 / 140 is 1285, giving 1135..1435.
		Assert.InRange(count[1], 3000 * 60 / 140 - 150, 3000 * 60 / 140 + 150);
	}

	static TeamRecord Team(int ability)
	{
		// A bare object outside any scene. AddComponent awakes each component at once, because the
		// object is active and not a prefab.
		GameObject go = new GameObject("team");
		go.AddComponent<CountryODD>().ability = ability;
		return go.AddComponent<TeamRecord>();
	}

	[Fact]
	public void Table_ranking_gives_1_to_4_once_each()
	{
		Setup.Fresh();
		Player.Start("0_Title");
		Setup.Run("wait 1");
		Player.Start("2_lookingTables");
		Bet_TableManager table = GameObject.Find("Table_A").GetComponent<Bet_TableManager>();
		TeamRecord[] teams = { table.country1.GetComponent<TeamRecord>(), table.country2.GetComponent<TeamRecord>(), table.country3.GetComponent<TeamRecord>(), table.country4.GetComponent<TeamRecord>() };
		// On equal points the earlier team goes first among the top and middle, and last at the bottom.
		float[][] points = { new[] { 4f, 4, 1, 7 }, new[] { 7f, 7, 1, 1 }, new[] { 1f, 1, 7, 7 }, new[] { 9f, 3.02f, 3.01f, 0 }, new[] { 0f, 0, 0, 0 } };
		// In the first case, team 4's 7 ranks first, the two 4s keep their order as ranks 2 and 3,
		// and team 3's 1 comes last.
		int[][] ranks = { new[] { 2, 3, 4, 1 }, new[] { 1, 2, 4, 3 }, new[] { 4, 3, 1, 2 }, new[] { 1, 2, 3, 4 }, new[] { 1, 4, 2, 3 } };
		for (int c = 0; c < points.Length; c++)
		{
			for (int i = 0; i < 4; i++) teams[i].points = points[c][i];
			table.Set_tableMode();
			Assert.Equal(ranks[c], teams.Select(t => t.rank));
			// Row rank - 1 of the table shows that team's name3.
			for (int i = 0; i < 4; i++) Assert.Equal(table.tableLines[teams[i].rank - 1].CODE.text, teams[i].GetComponent<CountryODD>().name3);
		}
		// Every table, once its three rounds are played, lists its lines in rank order.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("TableObj"))
		{
			Bet_TableManager t = go.GetComponent<Bet_TableManager>();
			t.GoRound1();
			t.GoRound2();
			t.GoRound3();
			t.Set_tableMode();
			Assert.Equal(new[] { 1, 2, 3, 4 }, t.tableLines.Select(l => l.country.GetComponent<TeamRecord>().rank));
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ShowMoney_groups_digits_by_thousands()
	{
		Setup.Fresh();
		UILabel label = new GameObject("LabelMoney").AddComponent<UILabel>();
		User u = new GameObject("user").AddComponent<User>();
		// Money is a string. showMoney writes it into the LabelMoney label made above, with a
		// comma every three digits.
		foreach ((string money, string text) in new[] { ("0", "$0"), ("100", "$100"), ("1000", "$1,000"), ("123456", "$123,456"), ("1234567", "$1,234,567") })
		{
			u.money = money;
			u.showMoney();
			Assert.Equal(text, label.text);
		}
	}

	[Fact]
	public void Type_checker_rules()
	{
		Type_checker tc = new Type_checker();
		Assert.True(tc.Is_have_space("ab cd"));
		// Spaces at the ends do not count; only inner spaces do.
		Assert.False(tc.Is_have_space(" abcd "));
		Assert.True(tc.Is_have_english_number_only("AbZ09"));
		// The empty string passes, so emptiness has to be caught separately, as the first nickname
		// case in the join test shows.
		Assert.True(tc.Is_have_english_number_only(""));
		Assert.False(tc.Is_have_english_number_only("ab_c"));
		// Letters outside plain ASCII, such as é, are refused.
		Assert.False(tc.Is_have_english_number_only("café"));
		Assert.True(tc.Is_maxExceed("abcdefghijklmno", 14));
		// Length is counted without the end spaces: 16 characters with padding, 14 inside, is not
		// over 14.
		Assert.False(tc.Is_maxExceed(" abcdefghijklmn ", 14));
		// " abc " has 3 characters inside, which is below 4.
		Assert.True(tc.Is_minBellow(" abc ", 4));
		Assert.False(tc.Is_minBellow("abcd", 4));
	}
}
