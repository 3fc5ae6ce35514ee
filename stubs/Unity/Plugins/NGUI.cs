// Stand-in for the NGUI plug-in: the widgets, input, toggle, grid and button message the scripts use, NGUITools.RandomRange and NGUIJson.
using System.Collections;
using System.Text.Json;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width, height;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string inputValue = "";
	public string value
	{
		get { return inputValue; }
		set { inputValue = value; if (label != null) label.text = value; }
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;
	/// <summary>
	/// Flips on every click with no group or enabled check and no onChange call, unlike NGUI's
	/// UIToggle.
	/// </summary>
	void OnClick() { value = !value; }
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	/// <summary>
	/// Always lays children in one row from x 0; NGUI's UIGrid also uses cellHeight, maxPerLine and
	/// arrangement.
	/// </summary>
	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0, 0);
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	void OnClick() { (target != null ? target : gameObject).SendMessage(functionName, gameObject); }
}

public static class NGUITools
{
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public static class NGUIJson
{
	// Arrays to ArrayList, objects to Hashtable, numbers as double; null when the text is not JSON.
	public static object jsonDecode(string json)
	{
		try { return Convert(JsonDocument.Parse(json).RootElement); }
		catch (JsonException) { return null; }
	}
	static object Convert(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray()) list.Add(Convert(item));
				return list;
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Convert(p.Value);
				return table;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}
