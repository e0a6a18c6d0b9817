// Stand-in for the NGUI assets: the widget values that the scripts set (label text, sprite fill,
// 2D sprite, scroll bar value) and NGUITools' activation of an object.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	/// <summary>
	/// Unclamped here, while NGUI clamps fillAmount to 0..1.
	/// </summary>
	public float fillAmount = 1;
}

public class UI2DSprite : MonoBehaviour {
	public Sprite sprite2D;
}

public class UIScrollBar : MonoBehaviour {
	public float value;
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state){
		if (go != null) {
			go.SetActive(state);
		}
	}

	public static bool GetActive(GameObject go){
		return go != null && go.activeInHierarchy;
	}
}
