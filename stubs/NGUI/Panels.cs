// Small working replacement for NGUI's panel, scroll view and grid.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
		GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth;
	public float cellHeight;

	// Lays the children out in one row, cellWidth apart.
	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0f, 0f);
	}
}
