// Small replacement for the NGUI widget kit, which can't be had here: widgets hold their state
// (sprite name, text, colour and alpha, slider value); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }

	public static void Destroy(GameObject go)
	{
		go.SetActive(false);
		go.transform.parent = null;
		go.SendMessage("OnDestroy", null, SendMessageOptions.DontRequireReceiver);
	}
}
