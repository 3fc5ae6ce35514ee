// Shared pieces of the scene builders: what the scene files would hold.
using UnityEngine;

public static class Build
{
	// A new object under parent (at the root when null), at local (x, y).
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new()
	{
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		UILabel label = Add<UILabel>(name, parent, x, y);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, GameObject parent, string spriteName = "", float x = 0, float y = 0)
	{
		UISprite sprite = Add<UISprite>(name, parent, x, y);
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A button: a collider and a UIButtonMessage that sends functionName to target.
	public static GameObject Button(string name, GameObject parent, GameObject target, string functionName, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<BoxCollider>();
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
		return go;
	}

	// The NGUI root: its scale, 2/854, makes world positions NGUI's.
	public static GameObject UIRoot()
	{
		GameObject root = Obj("UI Root");
		root.transform.localScale = Vector3.one * (2f / 854f);
		return root;
	}

	// Missing art: a blank placeholder picture.
	public static Texture2D Blank(Color color, int width = 4, int height = 4)
	{
		Texture2D texture = new Texture2D(width, height);
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++) texture.SetPixel(x, y, color);
		return texture;
	}
}
