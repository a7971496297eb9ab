// Stand-in for NGUI's widgets (not Tasharen's code): UIWidget, UILabel, UISprite, UIAtlas, UIPanel, UIButton,
// UIProgressBar keep the state the game sets; nothing is drawn. The host's `show` reads labels and buttons.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public UIAtlas atlas;

	public void MakePixelPerfect()
	{
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIButton : MonoBehaviour
{
	/// <summary>a disabled button takes no touch</summary>
	public bool isEnabled = true;
}

public class UIProgressBar : UIWidget
{
	public float value = 1f;
}
