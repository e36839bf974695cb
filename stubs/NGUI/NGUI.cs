// Stand-in for NGUI's widgets, which can't be had here: only the fields that the scripts set; nothing
// is drawn. NGUI's touches reach the scripts as OnPress(bool), which the host sends.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class UIButton : MonoBehaviour {
	public string normalSprite = "";
}
