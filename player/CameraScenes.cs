// Scene builders of the cartoon camera: 1_main, 2_camera_select, 3_camera.
using UnityEngine;

/// <summary>
/// Scene builders for the cartoon camera. Each builds its scene's UI under a fresh UI root and puts
/// the scene manager at the scene root.
/// </summary>
public static class CameraScenes
{
	/// <summary>
	/// Cached by Prefabs and reused by each later load of 1_main.
	/// </summary>
	static GameObject userPrefab, adPrefab;
	/// <summary>
	/// Select makes one lens object per name, in this order, so the length of this array is the
	/// number of lenses.
	/// </summary>
	static readonly string[] lensNames = { "Big Eyes", "Tiny Mouth", "Round Face", "Long Chin", "Puffy Cheeks" };

	public static void Register()
	{
		Engine.RegisterScene("1_main", MainScene);
		Engine.RegisterScene("2_camera_select", Select);
		Engine.RegisterScene("3_camera", CameraScene);
	}

	// The prefabs that main_SceneManager instantiates as 0_user and admanager.
	static void Prefabs()
	{
		// Each prefab is built only while its field is still null, so repeated loads of 1_main
		// reuse them.
		if (userPrefab == null)
		{
			userPrefab = Engine.NewPrefab("User");
			userPrefab.AddComponent<cartoon_user>().site = cartoon_user.SITE.GOOGLE;
		}
		if (adPrefab == null)
		{
			// The ad prefab carries both ad unit ids and asks for the bottom position.
			adPrefab = Engine.NewPrefab("Admanager");
			Admanager ad = adPrefab.AddComponent<Admanager>();
			ad.admobID = "banner-unit-id";
			ad.admobID_inter = "interstitial-unit-id";
			ad.pos = Admanager.POS.DOWN;
		}
	}

	/// <summary>
	/// The GameObject counterpart of BetScenes.Hide. It returns its argument so it can wrap an
	/// assignment.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	// The band J_capture takes: rows 213 to 768 of the 480x854 screen, centred 64 above the middle; Faceroot sits at 40.
	static UITexture Band(string name, GameObject faceRoot)
	{
		// 40 for Faceroot plus 24 here puts the centre at 64. The height of 556 is 768 − 213 + 1,
		// the rows of that band, and 480 is the full screen width.
		UITexture texture = Build.Add<UITexture>(name, faceRoot, 0, 24);
		texture.width = 480;
		texture.height = 556;
		return texture;
	}

	static void MainScene()
	{
		// Called first because the scene manager below is handed both prefabs.
		Prefabs();
		GameObject ui = Build.UIRoot();
		main_SceneManager sm = Build.Add<main_SceneManager>("SceneManager");
		sm.user_prefab = userPrefab;
		sm.admanager_prefab = adPrefab;
		sm.titleObj = Build.Sprite("titleObj", ui, "title", 0, 300).gameObject;
		// The title is built at a tenth of its size.
		sm.titleObj.transform.localScale = Vector3.one * 0.1f;
		sm.faceRoot = Build.Obj("Faceroot", ui, 0, 60);
		Build.Sprite("face", sm.faceRoot, "face");
		GameObject btns = Build.Obj("btns", ui, 0, -250);
		Position_up_manager up = btns.AddComponent<Position_up_manager>();
		up.condition_height = 16;
		up.condition_width = 9;
		up.target_y_pos = -280;
		sm.bgObj = Build.Sprite("bgObj", btns, "btn_bg").gameObject;
		sm.bgObj.AddComponent<btnBG_ani>();
		Build.Button("camera", btns, sm.gameObject, "OnClick_camera");
		// The gallery and exit buttons carry SEE_IN_ANDROID, and the bottom bar carries
		// SEE_IN_IOS.
		Build.Button("gallery", btns, sm.gameObject, "OnClick_gallery", -160, 0).AddComponent<DontSee_manager>().target = DontSee_manager.TARGET.SEE_IN_ANDROID;
		Build.Button("exit", btns, sm.gameObject, "Onclick_exit", 160, 0).AddComponent<DontSee_manager>().target = DontSee_manager.TARGET.SEE_IN_ANDROID;
		Build.Sprite("ios_bar", ui, "bar", 0, -400).gameObject.AddComponent<DontSee_manager>().target = DontSee_manager.TARGET.SEE_IN_IOS;
	}

	static void Select()
	{
		GameObject ui = Build.UIRoot();
		Select_sceneManager sm = Build.Add<Select_sceneManager>("0_SceneManager");
		// A transparent 4x4 texture from Build.Blank.
		sm.texture_nothing = Build.Blank(Color.clear);
		SliderObj_manager slider = sm.sliderObj_manager = Build.Add<SliderObj_manager>("SliderObj", ui);
		slider.labelTitle = Build.Label("title", slider.gameObject, "", 0, 300);
		slider.faceRoot = Build.Obj("Faceroot", slider.gameObject, 0, 50);
		slider.tex = Build.Add<UITexture>("tex", slider.faceRoot).gameObject;
		for (int i = 0; i < lensNames.Length; i++)
		{
			// The lens objects are placed at the scene root with no reference kept here. Only
			// their tag, lensObj, marks them.
			LensObj_manager lens = Build.Add<LensObj_manager>("LensObj_" + (i + 1));
			lens.tag = "lensObj";
			lens.lensName = lensNames[i];
			// Each lens gets a white blank picture, a clear effect image and three empty meshes.
			lens.img = Build.Blank(Color.white);
			lens.effectImg = Build.Blank(Color.clear);
			lens.meshFront = new Mesh();
			lens.meshBack = new Mesh();
			lens.ios_meshFront = new Mesh();
		}
		// Left and right go to the slider, while go and back go to the scene manager.
		Build.Button("left", ui, slider.gameObject, "OnClick_left", -200, 50);
		Build.Button("right", ui, slider.gameObject, "OnClick_right", 200, 50);
		Build.Button("go", ui, sm.gameObject, "Onclick_go", 0, -300);
		Build.Button("back", ui, sm.gameObject, "Onclick_back", -200, 380);
		LoadingObj_manager loading = Build.Add<LoadingObj_manager>("LoadingObj", ui, 0, -300);
		loading.circle = Build.Sprite("circle", loading.gameObject, "loading").gameObject;
	}

	static void CameraScene()
	{
		GameObject ui = Build.UIRoot();
		GameObject smObj = Build.Obj("SceneManager");
		SceneManager_camera sm = smObj.AddComponent<SceneManager_camera>();
		// Both managers sit on one object. Buttons aimed at smObj reach it through SendMessage,
		// which calls the handler on every component of that object, so a handler may live on
		// either manager.
		Filter_manager fm = smObj.AddComponent<Filter_manager>();
		sm.screenObj = Build.Obj("screen");
		sm.screenObj.AddComponent<MeshFilter>();
		sm.screenObj.AddComponent<MeshRenderer>();
		Build.Add<JCam>("JCam");
		Build.Add<J_capture>("J_capture");
		JToast toast = Build.Add<JToast>("JToast", ui);
		toast.label = Build.Label("toast", toast.gameObject);
		Hidden(toast.label.gameObject);
		sm.face_camera = Build.Add<Camera>("face_camera");
		// The face camera carries the MainCamera tag.
		sm.face_camera.tag = "MainCamera";

		GameObject faceRoot = Build.Obj("Faceroot", ui, 0, 40);
		sm.texture_takenPic = Band("texture_takenPic", faceRoot);
		// faceAni gets a range of y -8 to 8 and starts disabled.
		faceAni ani = sm.texture_takenPic.gameObject.AddComponent<faceAni>();
		ani.startY = -8;
		ani.endY = 8;
		ani.enabled = false;
		// Built after texture_takenPic with the same placement, so the effect band lies exactly
		// over the photo.
		sm.texture_effect = Band("texture_effect", faceRoot);

		sm.shutterObj = Build.Sprite("shutter", ui, "shutter").gameObject;
		sm.camera_loadingObj = Build.Sprite("camera_loading", ui, "cover", 0, 70).gameObject;
		sm.focusingObj = Hidden(Build.Sprite("focusing", ui, "focus").gameObject);
		sm.loadingObj = Hidden(Build.Sprite("loadingObj", ui, "loading").gameObject);
		fm.loading_btn_obj = Hidden(Build.Sprite("loading_btn", ui, "loading", 0, -260).gameObject);
		sm.btnBack = Build.Sprite("btnBack", ui, "back_bar", 0, 400).gameObject;
		sm.btn_shake = Hidden(Build.Sprite("btn_shake", ui, "shake", 0, 300).gameObject);

		// btns_take and btn_filters both sit at y -340. The filter set is deactivated at the end
		// of this method, so only the take button shows at first.
		sm.btns_take = Build.Obj("btns_take", ui, 0, -340);
		Build.Button("take", sm.btns_take, smObj, "Onclick_TakePic");
		sm.btn_change = Build.Button("change", ui, smObj, "onClick_Change_Cam", 200, 380);
		Build.Button("back", ui, smObj, "OnClick_before", -200, 380);
		sm.toggle_cartoonFilter = Build.Button("cartoon", ui, smObj, "OnClick_cartoonFilter", -400, 250);
		sm.toggle_cartoonFilter.AddComponent<UIToggle>();

		sm.btn_filters = Build.Obj("btn_filters", ui, 0, -340);
		// These arrays run in parallel with filterBtns, and all of them must keep the same length,
		// 3, as the loop bound.
		string[] names = { "hulky", "drunken", "alien" }, labels = { "Hulky", "Drunken", "Alien" };
		string[] handlers = { "OnClick_hulkyFilter", "OnClick_DrunkenFilter", "OnClick_alienFilter" };
		fm.filterBtns = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three filter buttons sit 160 apart at x -160, 0 and 160, on a row 80 above the
			// play, save and share buttons.
			GameObject b = fm.filterBtns[i] = Build.Button(names[i], sm.btn_filters, smObj, handlers[i], -160 + 160 * i, 80);
			b.AddComponent<FilterBtnNames>().names = labels[i];
			Build.Label("Label", b, labels[i]);
		}
		GameObject play = Build.Button("play", sm.btn_filters, smObj, "Onclick_playAni", -160, 0);
		play.AddComponent<PlayButton_manager>();
		Build.Sprite("Background", play, "play");
		Build.Button("save", sm.btn_filters, smObj, "Onclick_savePic");
		sm.btn_share = Build.Button("share", sm.btn_filters, smObj, "OnClick_share", 160, 0);
		sm.btn_filters.SetActiveRecursively(false);
	}
}
