/*
 * Exercises two components against the engine's simulated clock: JAlphaAni fading groups of
 * widgets, and JLangObj choosing text by the user's language. The second test uses Setup.Fresh and
 * starts the title scene, so that a "0_user" object with a User component exists to look up.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
	[Fact]
	public void JAlphaAni_except_and_target()
	{
		Engine.Reset();
		new GameObject("anim").AddComponent<JAlphaAni>();
		UIWidget score = new GameObject("Label_score").AddComponent<UILabel>();
		UIWidget name = new GameObject("Label_name").AddComponent<UILabel>();
		GameObject bg = new GameObject("bg");
		UIWidget sprite = bg.AddComponent<UISprite>();
		UIWidget child = new GameObject("Sprite_child").AddComponent<UISprite>();
		child.transform.parent = bg.transform;
		child.gameObject.SetActive(false);
		UIWidget[] all = { score, name, sprite };

		JAlphaAni.instance.SetAlpha(new[] { score.gameObject, name.gameObject, bg }, 0);
		// The child was made inactive, yet setting alpha on its parent still reached it.
		Assert.Equal(0f, child.alpha);

		// Fades 0 to 1 over one second, skipping the widget named "Label_score", so at 0.5 s alpha
		// is near 0.5.
		JAlphaAni.instance.PlayAni(all, 0, 1, 1, "Label_score");
		Engine.RunSeconds(0.5f);
		Assert.InRange(name.alpha, 0.4f, 0.6f);
		Engine.RunSeconds(0.6f);
		Assert.Equal(1f, name.alpha);
		Assert.Equal(1f, sprite.alpha);
		Assert.Equal(0f, score.alpha);

		// Only the named widget fades, here to 0.5, while the others keep their alpha.
		JAlphaAni.instance.PlayAni_withTarget(all, 0, 0.5f, 1, "Label_score");
		Engine.RunSeconds(1.1f);
		Assert.Equal(0.5f, score.alpha);
		Assert.Equal(1f, name.alpha);
		Assert.Equal(1f, sprite.alpha);

		// No widget has this name, so all of them fade to 0.
		JAlphaAni.instance.PlayAni(all, 1, 0, 1, "exception");
		Engine.RunSeconds(1.1f);
		Assert.All(all, w => Assert.Equal(0f, w.alpha));
	}

	[Fact]
	public void JLangObj_picks_the_users_language()
	{
		Setup.Fresh();
		Player.Start("0_Title");
		Engine.RunSeconds(1);
		User user = GameObject.Find("0_user").GetComponent<User>();
		JLangObj lang = new GameObject("lang").AddComponent<JLangObj>();
		lang.eng = "Start";
		user.language = User.Language.Korean;
		// An empty Korean string gives "", while Japanese and Spanish fall back to the English
		// string.
		Assert.Equal("", lang.GetString());
		user.language = User.Language.Japanese;
		Assert.Equal("Start", lang.GetString());
		lang.jap = "スタート";
		Assert.Equal("スタート", lang.GetString());
		lang.kor = "시작";
		user.language = User.Language.Korean;
		Assert.Equal("시작", lang.GetString());
		user.language = User.Language.English;
		Assert.Equal("Start", lang.GetString());
		user.language = User.Language.Spanish;
		Assert.Equal("Start", lang.GetString());
	}
}
