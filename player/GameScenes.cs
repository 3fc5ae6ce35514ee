// Scene builders of the soccer game (game) and the NGUI equip examples (equip): what their scene files would hold.
using UnityEngine;

public static class GameScenes
{
	static GameObject ballPrefab;

	public static void Register()
	{
		Engine.RegisterScene("game", Game);
		Engine.RegisterScene("equip", Equip);
	}

	// The ball flies from z -3.6 towards -z; the turn ends at z -4.5, the goal box is x -1.3..-0.4, z -6.6..-5.5.
	// The players stand past the bottom line, so a bounced ball has already ended its turn.
	static void Game()
	{
		if (ballPrefab == null)
		{
			ballPrefab = Engine.NewPrefab("ball");
			ballPrefab.tag = "ball";
			ballPrefab.AddComponent<SphereCollider>().radius = 0.1f;
			ballPrefab.AddComponent<Rigidbody>().useGravity = false;
			ballPrefab.AddComponent<MeshRenderer>();
		}
		GameObject cam = Build.Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.localPosition = new Vector3(-0.87f, 2, -1);

		GameObject manager = Build.Obj("SceneManager");
		SceneManager_game game = manager.AddComponent<SceneManager_game>();
		manager.AddComponent<DetailFunc_game>();
		manager.AddComponent<AI>();
		game.player1 = MakePlayer("player1", -1.25f);
		game.player2 = MakePlayer("player2", -0.45f);
		game.ballPrefab = ballPrefab;
		game.ballParent = Build.Obj("ballParent");
		game.local_bottomZ = -4.5f;
		game.goalArea_startX = -1.3f;
		game.goalArea_endX = -0.4f;
		game.goalArea_startZ = -5.5f;
		game.goalArea_endZ = -6.6f;
		game.rubberMaterial = new PhysicMaterial("rubber") { bounciness = 0.8f };

		GameObject ui = Build.UIRoot();
		CardSelector selector = Build.Add<CardSelector>("CardSelector", ui);
		selector.cards = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject card = Build.Button("card" + (i + 1), selector.gameObject, selector.gameObject, "OnClick_card", (i - 1) * 150, 0);
			Build.Label("Label_card", card, "Card " + (i + 1));
			card.SetActive(false);
			selector.cards[i] = card;
		}
		game.cardSelector = selector.gameObject;
		game.attackObj = Banner("attack", ui, "ATTACK!");
		game.defendObj = Banner("defend", ui, "DEFEND!");
		game.foulObj = Banner("foul", ui, "FOUL!");
		game.goalObj = Banner("goal", ui, "GOAL!");
		ShowGoal_manager goal = game.goalObj.AddComponent<ShowGoal_manager>();
		goal.label_player1_score = Build.Label("Label_score1", game.goalObj, "0", -100, -60);
		goal.label_player2_score = Build.Label("Label_score2", game.goalObj, "0", 100, -60);
		Build.Label("Label_restart", Build.Button("restart", ui, manager, "onClick_restart", 180, 380), "Restart");
	}

	// A player under its spot behind the bottom line; change_playerPos moves it by z 0 or +-0.87 from there.
	static GameObject MakePlayer(string name, float x)
	{
		GameObject p = Build.Obj(name, Build.Obj(name + "_spot"));
		p.transform.parent.localPosition = new Vector3(x, -0.45f, -5.7f);
		p.AddComponent<player>();
		p.AddComponent<CapsuleCollider>().radius = 0.1f;
		p.AddComponent<MeshRenderer>();
		p.AddComponent<ReflectManager>().reflectScale = 0.8f;
		Outcheck_manager check = p.AddComponent<Outcheck_manager>();
		check.min_x = -2;
		check.max_x = 1;
		return p;
	}

	// A banner waiting off the right edge; showObject slides it to showX, then off to endX.
	static GameObject Banner(string name, GameObject ui, string text)
	{
		GameObject b = Build.Sprite(name, ui, "banner_" + name, 700).gameObject;
		Build.Label("Label_" + name, b, text);
		moveInfo move = b.AddComponent<moveInfo>();
		move.showX = 0;
		move.endX = -700;
		return b;
	}

	static void Equip()
	{
		InvDatabase db = Build.Add<InvDatabase>("ItemDatabase");
		db.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 15 });
		db.items.Add(new InvBaseItem { id = 3, name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 10, maxItemLevel = 20 });
		db.items.Add(new InvBaseItem { id = 4, name = "Boots", slot = InvBaseItem.Slot.Feet, minItemLevel = 1, maxItemLevel = 30 });
		GameObject equipment = Build.Obj("Equipment");
		InvEquipment ieq = equipment.AddComponent<InvEquipment>();
		equipment.AddComponent<EquipItems>().itemIDs = new[] { 1, 3, 99 };
		GameObject button = Build.Obj("Button_random", Build.UIRoot());
		button.AddComponent<BoxCollider>();
		button.AddComponent<EquipRandomItem>().equipment = ieq;
		Build.Label("Label_random", button, "Equip a random item");
	}
}
