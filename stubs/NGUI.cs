// Stand-in for the NGUI UI plug-in: widgets, labels, sprites and buttons, kept as plain state (nothing is drawn).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	Color _color = Color.white;
	public Color color { get => _color; set => _color = value; }
	public float alpha { get => _color.a; set => _color.a = value; }
	public int width { get; set; }
	public int height { get; set; }
	public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UILabel : UIWidget {
	public string text { get; set; } = "";
	public bool autoResizeBoxCollider { get; set; }
	public void ResizeCollider() { }
}

public class UISprite : UIWidget {
	public string spriteName { get; set; }
	public float fillAmount { get; set; } = 1f;
	/// <summary>
	/// MakePixelPerfect does nothing in this stub, while NGUI resizes the sprite to its image's
	/// size.
	/// </summary>
	public void MakePixelPerfect() { }
}

public class UIButton : MonoBehaviour {
	public static UIButton current;
	public List<Action> onClick = new List<Action>();
	public bool isEnabled { get; set; } = true;
	public void Tap() {
		if (!isEnabled || !this || !gameObject.activeInHierarchy) return;
		var previous = current;
		current = this;
		try { foreach (var a in onClick.ToArray()) a(); } finally { current = previous; }
	}
}

public static class NGUITools {
	public static float soundVolume { get; set; } = 1f;
}
