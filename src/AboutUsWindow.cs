/*
 * Sizes a scrolling about-us panel from its base sprite: SetPanelPerfect applies the sizes at once
 * and again after the frame ends; Close hides the window.
 */
using UnityEngine;
using System.Collections;
public class AboutUsWindow : MonoBehaviour {
	public UIPanel AboutUsPanel;
	public UI2DSprite BaseSprite;
	public UI2DSprite BaseInfoSprite;
	void Start () {
		BaseSprite.SetAnchor(MapUI.Instance.gameObject,0,0,0,(int)(-Screen.height*0.12f));
	}
	public void SetPanelPerfect(){
		// Example: a 500x300 base gives a 488x252 clip region and a 500x600 info sprite.
		AboutUsPanel.baseClipRegion = new Vector4(0,0,BaseSprite.width-12,BaseSprite.height*0.84f);
		BaseInfoSprite.width = BaseSprite.width;
		BaseInfoSprite.height = (int)(BaseSprite.height*2f);
		StartCoroutine (ApplySizesAtEndOfFrame ());

	}
	/// <summary>
	/// Repeats the sizing at end of frame, then resets the scroll position.
	/// </summary>
	IEnumerator ApplySizesAtEndOfFrame(){
		yield return new WaitForEndOfFrame ();
		AboutUsPanel.baseClipRegion = new Vector4(0,0,BaseSprite.width-12,BaseSprite.height*0.84f);
		AboutUsPanel.GetComponent<UIScrollView>().ResetPosition();
		BaseInfoSprite.width = BaseSprite.width;
		BaseInfoSprite.height = (int)(BaseSprite.height*2f);
	}
	public void Close(){
		gameObject.SetActive (false);
	}
}
