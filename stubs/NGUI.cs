// Stand-in for the NGUI interface kit: widgets keep their colour, text, sprite and fill, a button
// is enabled through its collider, and a tap reaches a widget as the OnClick / OnPress messages
// that the host sends.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	float fill = 1;

	/// <summary>Kept within 0..1.</summary>
	public float fillAmount { get => fill; set => fill = Mathf.Clamp (value, 0, 1); }
}

public class UIButton : MonoBehaviour
{
	bool on = true;

	/// <summary>A disabled button's collider is off, so taps don't reach it.</summary>
	public bool isEnabled {
		get => collider != null ? collider.enabled : on;
		set {
			on = value;
			if (collider != null) collider.enabled = value;
		}
	}
}

public class TypewriterEffect : MonoBehaviour
{
}
