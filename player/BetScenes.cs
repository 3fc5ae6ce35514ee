// Scene builders of the bet simulator: Notice, 0_Title .. 7_pollSys, and its prefabs (the user with the 32 nations, a knock-out match, a ranking line).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene builders for the bet simulator, held as static methods. Register hands each one to Engine
/// under its scene name, and the prefab getters cache what they build in the static fields below.
/// </summary>
public static class BetScenes
{
	/// <summary>
	/// Each prefab is built on its first request and then returned from here. Static fields live
	/// for the whole process, so later scenes reuse the same prefab objects.
	/// </summary>
	static GameObject userPrefab, matchPrefab, rankPrefab;

	/// <summary>
	/// Player.Start calls this before Engine.LoadLevelNow, so the scene named on the command line
	/// can be found. A scene name that is not registered here cannot be loaded.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Notice", Notice);
		Engine.RegisterScene("0_Title", Title);
		Engine.RegisterScene("1_select", Select);
		Engine.RegisterScene("2_lookingTables", Tables);
		Engine.RegisterScene("3_tournement", Tournament);
		Engine.RegisterScene("4_Result", Result);
		Engine.RegisterScene("5_Recharge", Recharge);
		Engine.RegisterScene("6_Ranking", Ranking);
		Engine.RegisterScene("7_pollSys", Poll);
	}

	// The user prefab: User and, below it, AllCountrys with the 32 nations of nations.csv.
	static GameObject UserPrefab()
	{
		// The cache check runs first so the nations file is read and the 32 children are made only
		// once.
		if (userPrefab != null) return userPrefab;
		userPrefab = Engine.NewPrefab("User");
		User user = userPrefab.AddComponent<User>();
		GameObject all = Build.Obj("AllCountrys", userPrefab);
		user.country32 = all.AddComponent<AllCountrys>();
		// Reads nations.csv beside the executable and skips its header row. Each other line is
		// split on commas: column 0 is the object name, 1 the nation code, 2 name3, 3 the group
		// letter, 4 and 5 integers, and 6 to 8 odds. A line with fewer than nine fields throws,
		// and so does a number that will not parse. ToArray runs the lazy Select at once, so the
		// children exist now and keep file order.
		user.country32.nations = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "nations.csv")).Skip(1).Select(line =>
		{
			string[] f = line.Split(',');
			GameObject n = Build.Obj(f[0], all);
			CountryODD odd = n.AddComponent<CountryODD>();
			odd.name3 = f[2];
			odd.GROUP = f[3];
			odd.fifaRanking = int.Parse(f[4]);
			odd.ability = int.Parse(f[5]);
			// The odds are parsed with the invariant culture, so "1.5" reads as 1.5 whatever the
			// machine locale is.
			odd.odd_winWorldCup = float.Parse(f[6], CultureInfo.InvariantCulture);
			odd.odd_win_Group = float.Parse(f[7], CultureInfo.InvariantCulture);
			odd.odd_qualify_Group = float.Parse(f[8], CultureInfo.InvariantCulture);
			n.AddComponent<TeamRecord>();
			JNation nation = n.AddComponent<JNation>();
			nation.NationCode = f[1];
			return nation;
		}).ToArray();
		return userPrefab;
	}

	// The nations of the live 0_user (the prefab's when there is none, as when a scene is started on its own).
	static AllCountrys Live()
	{
		// GameObject.Find returns only an active object of that name. When none is found, the
		// cached prefab (built on demand) stands in. Either object must carry a User component, or
		// GetComponent returns null and country32 throws.
		GameObject user = GameObject.Find("0_user");
		return (user != null ? user : UserPrefab()).GetComponent<User>().country32;
	}

	// What every scene holds: the UI root, the money label, the fade and toast helpers, the escape key (not on the title).
	static GameObject Common(bool backKey = true)
	{
		// Every scene gets its own UI root. The toast label starts inactive, and only a scene
		// built with backKey true gets backKey_manager. The title passes false and puts
		// bet_backKey_Manager on its Quit button instead.
		GameObject root = Build.UIRoot();
		Build.Label("LabelMoney", root, "", 150, 390);
		GameObject helpers = Build.Obj("Helpers", root);
		helpers.AddComponent<JAlphaAni>();
		JToast toast = helpers.AddComponent<JToast>();
		toast.label = Hide(Build.Label("Toast", root));
		if (backKey) helpers.AddComponent<backKey_manager>();
		return root;
	}

	// A button with its caption on itself, so `show` names it.
	static GameObject Button(string name, GameObject parent, GameObject target, string function, string caption, float x, float y)
	{
		GameObject b = Build.Button(name, parent, target, function, x, y);
		b.AddComponent<UILabel>().text = caption;
		return b;
	}

	/// <summary>
	/// Deactivates the component's object and returns the same component, so it can wrap a builder
	/// call inside an assignment.
	/// </summary>
	static T Hide<T>(T c) where T : Component
	{
		c.gameObject.SetActive(false);
		return c;
	}

	/// <summary>
	/// Returns its argument for the same inline use as Hide. The table and result builders use it
	/// to mark every part they make with one tag.
	/// </summary>
	static T Tag<T>(T c, string tag) where T : Component
	{
		c.tag = tag;
		return c;
	}

	/// <summary>
	/// The BoxCollider lets the input field receive clicks. The child label shows its text, and the
	/// player's type command sets the UIInput's value by object name.
	/// </summary>
	static UIInput Input(string name, GameObject parent, float x, float y)
	{
		UIInput input = Build.Add<UIInput>(name, parent, x, y);
		input.gameObject.AddComponent<BoxCollider>();
		input.label = Build.Label("Label", input.gameObject);
		return input;
	}

	static Bet_NoticeObj_Manager NoticeObj(GameObject root)
	{
		// y 888 places the notice far above the other elements, whose positions stay within about
		// ±400.
		Bet_NoticeObj_Manager notice = Build.Add<Bet_NoticeObj_Manager>("Notice", root, 0, 888);
		notice.labelStr = Build.Label("LabelNotice", notice.gameObject);
		return notice;
	}

	static void Notice()
	{
		GameObject root = Common();
		NoticeManager notice = Build.Add<NoticeManager>("NoticeManager", root);
		notice.msg = Build.Label("LabelMsg", root, "This is a betting simulation. Its money is play money: it cannot be bought, paid in or paid out.", 0, 100);
		// The button sends onclick_next to the NoticeManager. The BtnBG sprite is a child of the
		// button, and spriteBtn keeps a reference to it.
		notice.spriteBtn = Build.Sprite("BtnBG", Button("Next", root, notice.gameObject, "onclick_next", "OK", 0, -300), "btn");
	}

	static void Title()
	{
		// false leaves out backKey_manager, because the Quit button below handles going back here.
		GameObject root = Common(false);
		Bet_sceneManager_title title = Build.Add<Bet_sceneManager_title>("TitleManager", root);
		// The title manager gets the prefab itself, not Live(), since the title is where the user
		// object begins.
		title.user_prefab = UserPrefab();
		title.bgObj = Build.Sprite("BG", root, "bg_title").gameObject;
		Build.Label("LabelTitle", root, "WORLD CUP 2014 BET SIMULATOR", 0, 200);
		title.btnTouch = Button("Start", root, title.gameObject, "Onclick_Start", "Touch to start", 0, -150);
		title.spriteTouch = Build.Sprite("Touch", title.btnTouch, "touch").gameObject;
		Button("Rank", root, title.gameObject, "Onclick_Rank", "Ranking", -120, -300);
		Button("Poll", root, title.gameObject, "Onclcick_poll", "Poll", 120, -300);
		// The button has no target, so NGUI's UIButtonMessage sends OnClick_back to the button's
		// own object, where bet_backKey_Manager is attached. The Poll scene builds its Back button
		// the same way.
		Button("Quit", root, null, "OnClick_back", "Quit", 180, 390).AddComponent<bet_backKey_Manager>();
		ToggleManager sound = Button("Sound", root, null, "OnClick_toggle", "Sound", -180, 330).AddComponent<ToggleManager>();
		sound.labelOn = Build.Label("LabelOn", sound.gameObject, "ON", -30, -30);
		sound.labelOff = Build.Label("LabelOff", sound.gameObject, "OFF", 30, -30);

		// The join panel and the flag popup (y 900) are placed near y 860 to 900, far from the
		// other title elements.
		Join join = Build.Add<Join>("Join", root, 0, 860);
		Build.Label("LabelJoin", join.gameObject, "Nickname (4 to 14 letters or digits)", 0, 80);
		join.input_ID = Input("InputID", join.gameObject, 0, 0);
		Button("JoinOK", join.gameObject, join.gameObject, "OnClick_Join", "Join", 0, -80);
		join.LoadingObj = Hide(Build.Sprite("Loading", join.gameObject, "loading", 0, -150)).gameObject;

		Flag_select_Manager flags = Build.Add<Flag_select_Manager>("FlagSelect", root);
		GameObject popup = flags.popup_Flag = Build.Obj("Popup_Flag", root, 0, 900);
		Build.Label("LabelChoose", popup, "Choose your country", 0, 360);
		flags.all_nation = Build.Add<JNationALL>("JNationALL", popup);
		// The popup always lists the prefab's nations, never a live user's.
		flags.all_nation.allNations = UserPrefab().GetComponent<User>().country32.nations;
		// A single flag row is built inside FlagList. It is deactivated with all its children and
		// stored as prefab_flagItem, so it serves as a template and is not shown as a row.
		GameObject item = Build.Obj("FlagItem", Build.Obj("FlagList", popup), 0, 240);
		item.AddComponent<BoxCollider>();
		FlagItem_manager fi = item.AddComponent<FlagItem_manager>();
		fi.sprite_Bg = Build.Sprite("BG", item, "item_bg");
		fi.sprite_flag = Build.Sprite("Flag", item, "", -150, 0);
		fi.label_name = Build.Label("LabelName", item);
		// The toggle's message goes to the Flag_select_Manager, not to the row, so one handler
		// serves every copy of the row.
		fi.togle_slect = Build.Button("Toggle", item, flags.gameObject, "Onclick_toggle", 150, 0).AddComponent<UIToggle>();
		item.SetActiveRecursively(false);
		flags.prefab_flagItem = item;
		Button("OK", popup, flags.gameObject, "OnClick_ok", "OK", 0, -380);
	}

	static void Select()
	{
		GameObject root = Common();
		Bet_selectManager sel = Build.Add<Bet_selectManager>("SelectManager", root);
		// Uses the live user's nations, so choices made in earlier scenes carry over. When the
		// scene is started on its own, the prefab's nations are used.
		sel.country32 = Live();
		sel.title = Build.Label("Title", root, "Select Country", 0, 350);
		GameObject panel = Build.Obj("Panel_scroll", Build.Add<Jstrech>("Stretch", root).gameObject, 0, 150);
		panel.tag = "UIPanel_scroll";
		sel.uiGrid = Build.Obj("Grid", panel);
		// The cell width of 350 is repeated as the slider's width_Interval below. The two values
		// are set separately, so change both together.
		sel.uiGrid.AddComponent<UIGrid>().cellWidth = 350;
		ItemDisplay item = Build.Add<ItemDisplay>("Item", sel.uiGrid);
		item.sprite = Build.Sprite("Flag", item.gameObject, "", 0, 40);
		item.label_name = Build.Label("LabelName", item.gameObject, "", 0, -40);
		item.label_ranking = Build.Label("LabelRanking", item.gameObject, "", 0, -80);
		SlideManager slide = sel.countrySelector = Build.Add<SlideManager>("Slider", root);
		slide.Grid = sel.uiGrid;
		slide.width_Interval = 350;
		slide.manager = sel;
		sel.btn_left = Button("Left", root, slide.gameObject, "Onclick_left", "<", -200, 150);
		sel.btn_right = Button("Right", root, slide.gameObject, "Onclick_right", ">", 200, 150);
		sel.tableBG = Build.Sprite("TableBG", root, "table_bg", 0, -120).gameObject;
		sel.table_title = Build.Label("TableTitle", root, "Odds", 0, -20).gameObject;
		// Only the first odds caption has fixed text. The other captions and all three value
		// labels start empty, in rows 50 apart at y -70, -120 and -170.
		Build.Label("OddStr1", root, "Win World Cup", -100, -70);
		sel.oddStr2 = Build.Label("OddStr2", root, "", -100, -120);
		sel.oddStr3 = Build.Label("OddStr3", root, "", -100, -170);
		sel.oddVal1 = Build.Label("OddVal1", root, "", 150, -70);
		sel.oddVal2 = Build.Label("OddVal2", root, "", 150, -120);
		sel.oddVal3 = Build.Label("OddVal3", root, "", 150, -170);
		sel.btn_next = Button("Next", root, sel.gameObject, "OnClick_Next", "Next", 0, -300);
		// The stake input and the ClickHere button share the spot at y -230, and both start
		// hidden.
		sel.input_money = Hide(Input("InputMoney", root, 0, -230)).gameObject;
		// Hide takes a Component while Button returns a GameObject, so the button's transform is
		// passed through Hide and its gameObject taken back out.
		sel.clickHere_obj = Hide(Button("ClickHere", root, sel.gameObject, "Click_input", "Click here to enter your stake", 0, -230).transform).gameObject;
		Button("Back", root, sel.gameObject, "OnClick_back", "Back", -180, 390);
	}

	static void Tables()
	{
		GameObject root = Common();
		JNation[] nations = Live().nations;
		Bet_lookingScene_Manager look = Build.Add<Bet_lookingScene_Manager>("LookingManager", root);
		look.gameObject.AddComponent<Bet_lookingScene_detailFunc>();
		look.gameObject.AddComponent<JMove>();
		look.userBar = Build.Obj("UserBar", root, 0, 340);
		look.tablesPanel = Build.Obj("TablesPanel", root, 0, 500);
		string[] cols = { "CODE", "W", "D", "L", "GF", "GA", "GD", "PTS" };
		// Builds eight group tables, A to H, each 320 lower than the last. Table 0 sits at y -150
		// and table 7 at -2390, inside TablesPanel at y 500.
		for (int g = 0; g < 8; g++)
		{
			Bet_TableManager t = Tag(Build.Add<Bet_TableManager>("Table_" + "ABCDEFGH"[g], look.tablesPanel, 0, -150 - 320 * g), "TableObj");
			t.groupName = "ABCDEFGH"[g].ToString();
			// Picks the nations whose GROUP equals the letter, in file order. The first four found
			// fill country1 to country4 and any extra are ignored. A group with fewer than four
			// nations makes the indexing below throw.
			CountryODD[] four = nations.Select(n => n.GetComponent<CountryODD>()).Where(c => c.GROUP == t.groupName).ToArray();
			t.country1 = four[0];
			t.country2 = four[1];
			t.country3 = four[2];
			t.country4 = four[3];
			// The same label serves as both label_groupName and groupTitle.
			t.label_groupName = t.groupTitle = Build.Label("LabelGroup", t.gameObject, "", 0, 120);
			t.linesObj = Build.Obj("Lines", t.gameObject);
			Tag(Build.Label("Header", t.linesObj, string.Join(" ", cols), 0, 80), "TableComponent");
			t.tableLines = new Bet_TableLine_Manager[4];
			for (int k = 0; k < 4; k++)
			{
				// The four rows sit at y 40, 0, -40 and -80 under the header at 80. Their
				// backgrounds are named BG2 to BG5.
				Bet_TableLine_Manager line = t.tableLines[k] = Build.Add<Bet_TableLine_Manager>("Line" + (k + 1), t.linesObj, 0, 40 - 40 * k);
				Tag(Build.Sprite("BG" + (k + 2), line.gameObject, "line_bg"), "TableComponent");
				line.spriteFlag = Tag(Build.Sprite("Flag", line.gameObject, "", -200, 0), "TableComponent");
				// One label per column, named after it and placed 45 apart from x -150, so PTS
				// lands at 165. Show prints lines such as "W: 3". The index assignments below
				// depend on the order of cols, so reordering that array hands labels to the wrong
				// fields.
				UILabel[] labels = cols.Select((c, i) => Tag(Build.Label(c, line.gameObject, "", -150 + 45 * i, 0), "TableComponent")).ToArray();
				line.CODE = labels[0];
				line.W = labels[1];
				line.D = labels[2];
				line.L = labels[3];
				line.GF = labels[4];
				line.GA = labels[5];
				line.GD = labels[6];
				line.PTS = labels[7];
			}
			t.resultObj = Build.Obj("Results", t.gameObject);
			// The two matches of the round sit 30 above and 30 below the centre of the results
			// object.
			t.resultGame1 = Game("Game1", t.resultObj, 30);
			t.resultGame2 = Game("Game2", t.resultObj, -30);
		}
		look.noticeObj = NoticeObj(root).gameObject;
		look.noticeTemp_obj = Build.Label("NoticeTemp", root, "Press Next to play each round of the group stage", 0, -320).gameObject;
		look.btnsObj = Build.Obj("Buttons", root, 0, -380);
		Button("Next", look.btnsObj, look.gameObject, "OnclickNext", "Next", 160, 0);
		Button("Speed", look.btnsObj, look.gameObject, "Onclick_speed", "Speed", 0, 0);
		// This button uses Build.Button directly, so its caption is a child named Label. Show
		// therefore prints "Label: Animation OFF" and not a line named Animation.
		GameObject ani = Build.Button("Animation", look.btnsObj, look.gameObject, "Onclick_aniOnOff", -160, 0);
		Build.Sprite("Background", ani, "2_Pause");
		Build.Label("Label", ani, "Animation OFF");
		Button("Back", root, look.gameObject, "OnClick_back", "Back", -180, 390);
	}

	// One match of the result view: two flags and the score.
	static GameObject Game(string name, GameObject parent, float y)
	{
		Bet_gameResult_Manager game = Build.Add<Bet_gameResult_Manager>(name, parent, 0, y);
		// The flags sit at x -100 and 100 with the score between them. All three are tagged
		// ResultComponent.
		game.sprite_country1 = Tag(Build.Sprite("Flag1", game.gameObject, "", -100, 0), "ResultComponent");
		game.sprite_country2 = Tag(Build.Sprite("Flag2", game.gameObject, "", 100, 0), "ResultComponent");
		game.label_score = Tag(Build.Label("Label_score", game.gameObject), "ResultComponent");
		return game.gameObject;
	}

	static void Tournament()
	{
		GameObject root = Common();
		Bet_Tournement_sceneManager t = Build.Add<Bet_Tournement_sceneManager>("TournamentManager", root);
		t.gameObject.AddComponent<Bet_Tournement_detailFuncs>();
		t.gameObject.AddComponent<pollNetwork>();
		// The tournament manager gets the nations' GameObject, not the AllCountrys component.
		t.country32 = Live().gameObject;
		t.Background = Build.Sprite("Background", root, "bg_tournament");
		t.matchPrefab = MatchPrefab();
		// The four rounds start as empty containers. Nothing is placed in them here.
		t.round1Obj = Build.Obj("Round1", root);
		t.round2Obj = Build.Obj("Round2", root);
		t.round3Obj = Build.Obj("Round3", root);
		t.round4Obj = Build.Obj("Round4", root);
		t.noticeObj = NoticeObj(root).gameObject;
		// The champion panel starts at x -600, well to the left of the other elements.
		WinnerManager winner = Build.Add<WinnerManager>("Winner", root, -600, 150);
		Build.Label("LabelChampion", winner.gameObject, "CHAMPION", 0, 100);
		winner.spriteFlag = Build.Sprite("Flag", winner.gameObject, "", 0, 40);
		winner.labelCountry_name = Build.Label("LabelWinner", winner.gameObject, "", 0, -40);
		t.winnerObj = winner.gameObject;
		t.btnNext = Button("Next", root, t.gameObject, "Onclick_next", "Next", 0, -300);
		Button("Back", root, t.gameObject, "OnClick_back", "Back", -180, 390);
	}

	// A knock-out match: two sides, each with its flag, code, score, and the hidden win circle and PSO mark.
	static GameObject MatchPrefab()
	{
		if (matchPrefab != null) return matchPrefab;
		matchPrefab = Engine.NewPrefab("Match");
		matchManager match = matchPrefab.AddComponent<matchManager>();
		match.countrys = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// s is -1 for the first side and +1 for the second. Side 1 sits at x -110 with its
			// flag further out at local -60 (−170 overall) and its score inward at local +60 (−50
			// overall). Side 2 mirrors this, so index 0 of countrys is always the left side.
			float s = i == 0 ? -1 : 1;
			Tournament_countryManager side = Build.Add<Tournament_countryManager>("Side" + (i + 1), matchPrefab, 110 * s, 0);
			side.spriteFlag = Build.Sprite("Flag", side.gameObject, "", 60 * s, 0);
			side.label_counryName = Build.Label("Name", side.gameObject);
			side.label_score = Build.Label("Score", side.gameObject, "", -60 * s, 0);
			// The win circle sits at the score's spot and the PSO label 20 below it. Both start
			// hidden.
			side.sprite_greenCircle = Hide(Build.Sprite("Circle", side.gameObject, "green_circle", -60 * s, 0));
			side.labelPSO = Hide(Build.Label("PSO", side.gameObject, "PSO", -60 * s, -20)).gameObject;
			match.countrys[i] = side.gameObject;
		}
		return matchPrefab;
	}

	static void Result()
	{
		GameObject root = Common();
		sceneManager_Result r = Build.Add<sceneManager_Result>("ResultManager", root);
		r.spriteFlag = Build.Sprite("Flag", root, "", 0, 150);
		r.nameTeam = Build.Label("LabelTeam", root, "", 0, 80);
		// Yes, No and Next share the row at y -250, at x -100, 100 and 0.
		r.btnY = Button("Yes", root, r.gameObject, "OnClick_yes", "Yes", -100, -250);
		r.btnN = Button("No", root, r.gameObject, "OnClick_no", "No", 100, -250);
		r.btnNext = Button("Next", root, r.gameObject, "OnClick_next", "Next", 0, -250);
		// The progress sprite and the network error message start hidden.
		r.progressObj = Hide(Build.Sprite("Progress", root, "loading", 0, -330)).gameObject;
		r.msgObj = Hide(Build.Label("Msg", root, "Network error: the ranking was not sent. Try again.", 0, -170)).gameObject;
	}

	static void Recharge()
	{
		GameObject root = Common();
		sceneManager_Recharge r = Build.Add<sceneManager_Recharge>("RechargeManager", root);
		r.spriteAds = new UISprite[4];
		// The four ad sprites, named ad1 to ad4, are stacked at the same spot (0, 100).
		for (int i = 0; i < 4; i++) r.spriteAds[i] = Build.Sprite("Ad" + (i + 1), root, "ad" + (i + 1), 0, 100);
		r.label_time = Build.Label("LabelTime", root, "", 0, -150);
		// The download button is built bare, and its background and caption are added as the
		// children BtnBG and LabelDownload.
		r.btnDownLoad = Build.Button("Download", root, r.gameObject, "onClick_download", 0, -250);
		r.sprite_btnBG = Build.Sprite("BtnBG", r.btnDownLoad, "btn");
		r.label_btn = Build.Label("LabelDownload", r.btnDownLoad, "Download");
		// The Next button sends onClick_back, and it sits at x -480, to the left of the Download
		// button.
		r.btnNext = Button("Next", root, r.gameObject, "onClick_back", "Next", -480, -250);
	}

	static void Ranking()
	{
		GameObject root = Common();
		SceneManager_Ranking r = Build.Add<SceneManager_Ranking>("RankingManager", root);
		r.label_gfitBudget = Build.Label("LabelGift", root, "The top 11 win a star", 0, 300);
		r.label_myInfo = Build.Label("LabelMyInfo", root, "", 300, 359);
		r.uiGridList = Build.Obj("List", root);
		// The list's start offset (230) and row gap (-60) are passed to the ranking manager, which
		// lays out the rows. Nothing is placed here.
		r.List_offsetY = 230;
		r.List_gapY = -60;
		r.prefabList = RankPrefab();
		// Unlike the other scenes, the curtain and the progress sprite start visible.
		r.loadingObj = Build.Sprite("Loading", root, "curtain").gameObject;
		r.progressObj = Build.Sprite("Progress", root, "loading", 0, -100).gameObject;
		Button("Back", root, r.gameObject, "OnClick_back", "Back", -180, 390);
	}

	static GameObject RankPrefab()
	{
		if (rankPrefab != null) return rankPrefab;
		rankPrefab = Engine.NewPrefab("RankingItem");
		RankingList_Item item = rankPrefab.AddComponent<RankingList_Item>();
		// Columns run left to right: rank at -200, flag -140, nickname -40, score 140 and star
		// 210.
		item.labelRanking = Build.Label("LabelRank", rankPrefab, "", -200, 0);
		item.spriteFlag = Build.Sprite("Flag", rankPrefab, "", -140, 0);
		item.labelNickName = Build.Label("LabelNick", rankPrefab, "", -40, 0);
		item.labelScore = Build.Label("LabelScore", rankPrefab, "", 140, 0);
		item.spriteStar = Build.Sprite("Star", rankPrefab, "star", 210, 0).gameObject;
		return rankPrefab;
	}

	static void Poll()
	{
		GameObject root = Common();
		// Only the common parts and a self-targeted Back button are built, the same pattern as the
		// title's Quit.
		Button("Back", root, null, "OnClick_back", "Back", -180, 390).AddComponent<bet_backKey_Manager>();
	}
}
