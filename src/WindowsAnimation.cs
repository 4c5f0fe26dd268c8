/*
 * Scales a window from 0 to 1 on open or from 1 to 0 on close over Duration seconds of scaled
 * time, then sets the exact end scale and active state.
 */
using UnityEngine;
using System.Collections;

public class WindowsAnimation : MonoBehaviour
{
	public float Duration = 0.2f;

	public void OpenWindow()
	{
		gameObject.SetActive(true);
		StartCoroutine(Scale(0f, 1f, true));
	}

	public void CloseWindow()
	{
		StartCoroutine(Scale(1f, 0f, false));
	}

	IEnumerator Scale(float from, float to, bool active)
	{
		for (float t = 0; t < Duration; t += Time.deltaTime)
		{
			transform.localScale = Vector3.one * Mathf.Lerp(from, to, t / Duration);
			yield return null;
		}
		transform.localScale = Vector3.one * to;
		gameObject.SetActive(active);
	}
}
