// Small working replacement for the NGUI widgets the scripts use.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
	public int height;
	public Color color = new Color(1f, 1f, 1f);
	public GameObject anchorTarget;
	public Vector4 anchorOffsets;

	/// <summary>
	/// Only stores the values here; NGUI's SetAnchor also repositions the widget.
	/// </summary>
	public void SetAnchor(GameObject target, int left, int bottom, int right, int top)
	{
		anchorTarget = target;
		anchorOffsets = new Vector4(left, bottom, right, top);
	}
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text;
}
