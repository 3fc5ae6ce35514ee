/*
 * Drives the cartoon-camera scenes end to end through the Setup, Player and Engine harness. Each
 * test clicks buttons by name and waits simulated seconds, then checks scene objects, saved
 * preferences, captured console output and the taken picture. ToSelect reaches the lens selection
 * scene from a fresh start. ToCamera goes on into the camera scene and runs extra commands.
 * WithPhoto points the webcam at a generated image file for the length of one test, and every test
 * ends by asserting that Engine.errors stayed empty.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using StbImageSharp;
using UnityEngine;
using Xunit;

public class CameraTests
{
	/// <summary>
	/// The three colours differ by far more than the 0.01 threshold used with Diff; for example,
	/// skin against blue differs by 0.7 in red.
	/// </summary>
	static readonly Color skin = new Color(0.9f, 0.6f, 0.4f), blue = new Color(0.2f, 0.3f, 0.8f), green = new Color(0.3f, 0.7f, 0.3f);

	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	/// <summary>
	/// Scene and Pic look the objects up again on each access, so after a scene reload they return
	/// the new manager and its current picture rather than a cached one.
	/// </summary>
	static SceneManager_camera Scene { get { return Get<SceneManager_camera>("SceneManager"); } }
	static Texture2D Pic { get { return (Texture2D)Scene.texture_takenPic.mainTexture; } }

	/// <summary>
	/// Starts from a fresh state and opens the selection scene by clicking camera one second after
	/// the main scene starts.
	/// </summary>
	static void ToSelect()
	{
		Setup.Fresh();
		Player.Start("1_main");
		Setup.Run("wait 1", "click camera");
	}

	/// <summary>
	/// With no arguments, then is an empty array and nothing runs after the two-second wait that
	/// follows go.
	/// </summary>
	static void ToCamera(params string[] then)
	{
		ToSelect();
		Setup.Run("click go", "wait 2");
		Setup.Run(then);
	}

	// Runs the camera on a photo: left half skin, right half blue, the top eighth green.
	static void WithPhoto(Action test)
	{
		// A GUID in the name keeps repeated or parallel runs from sharing a file.
		string photo = Path.Combine(Path.GetTempPath(), "cam-" + Guid.NewGuid().ToString("N") + ".png");
		Texture2D t = new Texture2D(64, 48);
		// Texture y counts up from the bottom, so rows 42 to 47 (6 of 48) are the top eighth;
		// below that, x under 32 is skin and the rest is blue.
		for (int y = 0; y < 48; y++)
			for (int x = 0; x < 64; x++) t.SetPixel(x, y, y >= 42 ? green : x < 32 ? skin : blue);
		File.WriteAllBytes(photo, t.EncodeToPNG());
		// The finally block clears the variable and deletes the file even when the test throws, so
		// the next test sees the default camera.
		Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", photo);
		try { test(); }
		finally { Environment.SetEnvironmentVariable("UNITY_WEBCAM_IMAGE", null); File.Delete(photo); }
	}

	/// <summary>
	/// Takes the largest per-channel absolute difference and ignores alpha; skin against blue gives
	/// max(0.7, 0.3, 0.4) = 0.7.
	/// </summary>
	static float Diff(Color a, Color b) { return Math.Max(Math.Abs(a.r - b.r), Math.Max(Math.Abs(a.g - b.g), Math.Abs(a.b - b.b))); }

	/// <summary>
	/// Scans row 278, the middle of the 556-high picture, over x 230 to 249, around the skin/blue
	/// seam at 240 in a 480-wide picture. It returns true as soon as one pixel is within 0.01 of
	/// black on every channel.
	/// </summary>
	static bool BlackNearSeam(Texture2D pic)
	{
		for (int x = 230; x < 250; x++)
			if (Diff(pic.GetPixel(x, 278), Color.black) < 0.01f) return true;
		return false;
	}

	[Fact]
	public void MainMakesTheAdsAndUserOnceAndItsButtonsWork()
	{
		// Both streams are swapped so the ad and plugin lines can be searched, and they are
		// restored in finally so later tests print normally.
		TextWriter stdout = Console.Out, stderr = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Console.SetError(log);
		try
		{
			Setup.Fresh();
			Setup.WithServer();
			Player.Start("1_main");
			// Going to the camera and back runs the main scene twice, yet the ad manager, the user
			// and the banner request must each appear exactly once.
			Setup.Run("wait 1", "click camera", "wait 1", "click back", "wait 1");
			Assert.Equal("1_main", Application.loadedLevelName);
			Assert.Single(UnityEngine.Object.FindObjectsOfType<Admanager>());
			Assert.Single(UnityEngine.Object.FindObjectsOfType<cartoon_user>());
			Assert.Single(Regex.Matches(log.ToString(), "AdMob banner smartBanner BottomCenter"));
			Setup.Run("wait 1", "click gallery", "wait 1");
			// The gallery click must log both the plugin call and the usage request to the server
			// started by WithServer.
			Assert.Contains("AndroidJavaClass com.evergreen.torrotia_android_plugin.plugins.Call_gallery()", log.ToString());
			Assert.Contains("/phps/cartoon_camera/set_used_plus.php table_name=ui_using_num&item_name=gallery", log.ToString());
			Setup.Run("click exit");
			Assert.True(Engine.quit);
			Assert.Empty(Engine.errors);
		}
		finally { Console.SetOut(stdout); Console.SetError(stderr); }
	}

	[Fact]
	public void LensSliderWrapsBothWaysAndRemembersTheLens()
	{
		// The slider opens on Big Eyes. One left click wraps to index 4 with LensObj_5's image,
		// and two right clicks pass back through the start to index 1.
		ToSelect();
		SliderObj_manager slider = Get<SliderObj_manager>("SliderObj");
		Assert.Equal("Big Eyes", slider.labelTitle.text);
		Setup.Run("click left");
		Assert.Equal("Puffy Cheeks", slider.labelTitle.text);
		Assert.Same(Get<LensObj_manager>("LensObj_5").img, slider.tex.GetComponent<UITexture>().mainTexture);
		Assert.Equal(4, PlayerPrefs.GetInt("LAST_LENS_I"));
		Setup.Run("click right", "click right");
		Assert.Equal("Tiny Mouth", slider.labelTitle.text);
		Assert.Equal(1, PlayerPrefs.GetInt("LAST_LENS_I"));

		// Engine.Reset is used rather than Setup.Fresh, so the stored LAST_LENS_I must survive and
		// the selection scene reopens on Tiny Mouth at index 1.
		Engine.Reset();
		Player.Start("1_main");
		Setup.Run("wait 1", "click camera", "wait 1");
		Assert.Equal("Tiny Mouth", Get<SliderObj_manager>("SliderObj").labelTitle.text);
		Assert.Equal(1, Get<Select_sceneManager>("0_SceneManager").currentIndex);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GoHandsTheLensToTheUserAndOpensTheCamera()
	{
		ToSelect();
		// Two right clicks from the first lens select index 2, which is LensObj_3, Round Face.
		Setup.Run("click right", "click right");
		LensObj_manager lens = Get<LensObj_manager>("LensObj_3");
		Setup.Run("click go", "wait 2");
		Assert.Equal("3_camera", Application.loadedLevelName);
		cartoon_user user = Get<cartoon_user>("0_user");
		// Assert.Same requires the exact mesh and texture instances from the lens to reach the
		// user, the screen and the effect texture, not copies.
		Assert.Same(lens.meshFront, user.meshFront);
		Assert.Same(lens.meshBack, user.meshBack);
		Assert.Same(lens.effectImg, user.texutre2d_effect);
		Assert.Equal("Round Face", user.lensName);
		Assert.Same(lens.meshFront, Get<MeshFilter>("screen").mesh);
		Assert.IsType<WebCamTexture>(Get<MeshRenderer>("screen").material.mainTexture);
		Assert.Same(lens.effectImg, Scene.texture_effect.mainTexture);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FiltersRecolourThePictureAndOutlinesToggle()
	{
		WithPhoto(() =>
		{
			// The 64x48 photo comes out as a 480x556 picture; x 100 falls in the skin half and x
			// 380 in the blue half.
			ToCamera("click take", "wait 2");
			Texture2D original = Pic;
			Assert.Equal(480, original.width);
			Assert.Equal(556, original.height);
			Assert.True(Diff(skin, original.GetPixel(100, 278)) < 0.01f);
			Assert.True(Diff(blue, original.GetPixel(380, 278)) < 0.01f);
			Scene.StartCoroutine(Get<Filter_manager>("SceneManager").Ready(original));	// Ready again, as for a new photo
			Setup.Run("wait 1");
			// For each filter, the first click moves the skin pixel by more than 0.1 and relabels
			// the button Original. The second click yields a new texture object whose pixels match
			// the original within 0.01 on both halves.
			foreach (string f in new[] { "hulky", "drunken", "alien" })
			{
				Setup.Run("click " + f, "wait 1");
				Assert.True(Diff(original.GetPixel(100, 278), Pic.GetPixel(100, 278)) > 0.1f, f);
				Assert.Equal("Original", GameObject.Find(f).transform.Find("Label").GetComponent<UILabel>().text);
				Setup.Run("click " + f, "wait 1");
				Assert.NotSame(original, Pic);
				Assert.True(Diff(original.GetPixel(100, 278), Pic.GetPixel(100, 278)) < 0.01f, f);
				Assert.True(Diff(original.GetPixel(380, 278), Pic.GetPixel(380, 278)) < 0.01f, f);
			}
			// The cartoon filter adds black along the seam but leaves flat skin unchanged, and a
			// second click removes the outline.
			Assert.False(BlackNearSeam(Pic));
			Setup.Run("click cartoon", "wait 1");
			Assert.True(BlackNearSeam(Pic));
			Assert.True(Diff(skin, Pic.GetPixel(100, 278)) < 0.01f);
			Setup.Run("click cartoon", "wait 1");
			Assert.False(BlackNearSeam(Pic));
			Assert.Empty(Engine.errors);
		});
	}

	[Fact]
	public void SaveWritesTheFilteredPictureToTheGallery()
	{
		WithPhoto(() =>
		{
			// Saving after the alien filter must leave exactly one cartoon_*.png in
			// gallery/ACartoonCamera under persistentDataPath.
			ToCamera("click take", "wait 2", "click alien", "wait 1", "click save", "wait 1");
			string[] files = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "gallery", "ACartoonCamera"), "cartoon_*.png");
			Assert.Single(files);
			ImageResult png = ImageResult.FromMemory(File.ReadAllBytes(files[0]), ColorComponents.RedGreenBlue);
			Assert.Equal(480, png.Width);
			Assert.Equal(556, png.Height);
			// PNG rows run from the top while GetPixel y runs from the bottom, hence row 555 - y;
			// for y = 0, i = (555 * 480 + x) * 3 in the RGB data. The tolerance allows one 8-bit
			// step plus rounding slack.
			for (int y = 0; y < 556; y++)
				for (int x = 0; x < 480; x++)
				{
					int i = ((555 - y) * 480 + x) * 3;
					Assert.True(Diff(Pic.GetPixel(x, y), new Color32(png.Data[i], png.Data[i + 1], png.Data[i + 2], 255)) <= 1 / 255f + 1e-4f, x + "," + y);
				}
			Assert.Equal("Picture has been saved in the gallery.", Get<UILabel>("toast").text);
			Assert.Empty(Engine.errors);
		});
	}

	[Fact]
	public void ChangeCameraSwitchesFacingAndMesh()
	{
		ToCamera();
		cartoon_user user = Get<cartoon_user>("0_user");
		MeshFilter screen = Get<MeshFilter>("screen");
		// The camera starts front-facing. Each change click flips JCam's facing and swaps the
		// screen mesh between the user's back and front meshes.
		Assert.True(JCam.instance.now_front_facing);
		Setup.Run("click change", "wait 1");
		Assert.False(JCam.instance.now_front_facing);
		Assert.False(user.is_cam_front);
		Assert.Same(user.meshBack, screen.mesh);
		Setup.Run("click change", "wait 1");
		Assert.True(JCam.instance.now_front_facing);
		Assert.Same(user.meshFront, screen.mesh);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlayShakesThePictureAndStopBringsItBack()
	{
		// Play enables faceAni, shows the stop sprite and the focusing object, and scales the
		// picture. A second play click then stops it, restoring the play sprite, unit scale and
		// the (0, 24, 0) position.
		ToCamera("click take", "wait 2", "click play", "wait 1");
		faceAni ani = Scene.texture_takenPic.GetComponent<faceAni>();
		UISprite sprite = Get<UISprite>("Background");
		Assert.True(ani.enabled);
		Assert.Equal("stop", sprite.spriteName);
		Assert.NotNull(GameObject.Find("focusing"));
		Assert.True(ani.transform.localScale != Vector3.one);
		Setup.Run("click play", "wait 2");
		Assert.True(ani.is_stop);
		Assert.Equal("play", sprite.spriteName);
		Assert.True(ani.transform.localScale == Vector3.one);
		Assert.True(ani.transform.localPosition == new Vector3(0, 24, 0));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BackReloadsFromAPictureAndLeavesFromTheLiveCameraWithTheInterstitial()
	{
		// Only stderr is captured, because that is where the interstitial line is searched.
		TextWriter stderr = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			ToCamera("click take", "wait 2");
			// The old manager is kept so that, after back reloads 3_camera, Unity's overloaded ==
			// reports the destroyed object as null, proving a new manager in CAMERA_MODE.
			SceneManager_camera before = Scene;
			Admanager ads = Get<Admanager>("admanager");
			Assert.True(ads.is_clicked_shutter);
			Setup.Run("click back", "wait 1");
			Assert.Equal("3_camera", Application.loadedLevelName);
			Assert.True(before == null);
			Assert.Equal(SceneManager_camera.MODE.CAMERA_MODE, Scene.mode);
			// Back from the live camera leaves for the selection scene, clears the shutter flag on
			// the same ad manager and shows the interstitial exactly once.
			Setup.Run("click back", "wait 1");
			Assert.Equal("2_camera_select", Application.loadedLevelName);
			Assert.False(ads.is_clicked_shutter);
			Assert.Single(Regex.Matches(log.ToString(), "AdMob interstitial shown"));
			Assert.Empty(Engine.errors);
		}
		finally { Console.SetError(stderr); }
	}
}
