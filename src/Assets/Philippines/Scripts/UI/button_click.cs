/*
 * Makes a sprite behave as a button. Each frame while active, a mouse or touch press whose physics
 * raycast hits this object's collider starts a coroutine that shrinks the object, raises
 * TouchDown_Click_Event after 0.2 s, then scales it back. Start locks portrait orientation,
 * optionally rescales and repositions the object for the screen's aspect ratio, and records the
 * resulting scale as the rest size for the animation. SetActive(false) stops hit testing entirely,
 * while SetDisable(true) still registers the press but skips the animation and event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class button_click : MonoBehaviour {

	private bool isActive = true;
	public Sprite texture1;
	public Sprite texture2;

	private bool isTouchDown;

	public bool hasTexture;

	private bool disabled;

	// Animation Values
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	private SpriteRenderer render;
	public Camera cam;
	
	private Transform selected;
	
	private float px, py;
	
	public int Tagging = 0;
	
	public bool MultiresPosition = true; 
	public bool MultiresScale = true;
	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960; 
	
	public event Action<GameObject> TouchDown_Click_Event;
	
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.Portrait; 

		if(cam == null)
			cam = Camera.main;
		
		if (MultiresScale && MultiresPosition)
			makeMultiresolution(true, true);
		else if (MultiresPosition)
			makeMultiresolution(false, true);
		else if (MultiresScale)
			makeMultiresolution(true, false);
		
		// Captured after makeMultiresolution so the press animation returns to the adjusted scale,
		// not the authored one.
		px = transform.localScale.x;
		py = transform.localScale.y;

		render = GetComponent<SpriteRenderer>();
	}

	public void SetActive(bool s){
		isActive = s;
	}

	public bool GetActive(){
		return isActive;
	}

	public void SetDisable(bool s){
		disabled = s;
	}

	public bool isDisabled(){
		return disabled;
	}
	
	public void Normal(){
		if(hasTexture)
			render.sprite = texture1;
	}
	public void Selected(){
		if(hasTexture)
			render.sprite = texture2;
	}
	
	IEnumerator AnimateButton(){

		// Both tweens last 0.4 s but each wait is 0.2 s, so the grow-back tween begins while the
		// shrink is still halfway.
		iTween.ScaleTo(gameObject, iTween.Hash("x", px-offsetX, 
		                                                 "y", py-offsetY, 
		                                                 "time", 0.4f, 
		                                                 "easetype", iTween.EaseType.easeInCirc));
		
		yield return new WaitForSeconds(0.2f);
		
		// Fires 0.2 s after the press, in the middle of the animation, not on release.
		if(TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
		
		iTween.ScaleTo(gameObject, iTween.Hash("x", px, 
		                                                 "y", py, 
		                                                 "time", 0.4f, 
		                                                 "easetype", iTween.EaseType.easeOutCirc));
		
		yield return new WaitForSeconds(0.2f);
	}
	
	// Update is called once per frame
	void Update () {
	if(isActive)
		{
			// Hit testing uses Camera.main, not the cam field.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			// Raycast returns only the nearest collider within 100 units, so another collider in
			// front of this one takes the press.
			if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100))
			{
				if(hit.collider.transform == transform) {
					selected = transform;
					isTouchDown = true;

					if(!disabled)
						StartCoroutine(AnimateButton());
				}
			}

		}
	}
	
	/// <summary>
	/// Builds a GUI-space rect centered on the object's screen position; Y is flipped with
	/// Screen.height because GUI coordinates grow downward. The offset uses the sprite rect and the
	/// size uses textureRect.
	/// </summary>
	Rect createRect()
	{
		return new Rect((cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2), Screen.height-cam.WorldToScreenPoint(transform.position).y-Utils.getY(render.sprite.rect.height)/2, Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));
	}

	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		float cW = Screen.width; 
		float cH = Screen.height; 
		
		float scaleX  = transform.localScale.x, 
		scaleY  = transform.localScale.y; 
		
		// Example with the 960x640 defaults on a 1280x720 screen: cW/cH is 1.778, so scaleX 1
		// becomes (1 * 640 / 960) * 1.778, about 1.185. Only the X scale is applied;
		// relative_height is computed but not used.
		float relative_width  = ((scaleX * DefaultScreenHeight)/DefaultScreenWidth) * (cW/cH); 
		float relative_height = ((scaleY * DefaultScreenWidth)/DefaultScreenHeight) * (cW/cH); 
		
		if (MultiresScale)
			transform.localScale = new Vector3(relative_width, transform.localScale.y, transform.localScale.z);
		
		if (MultiresPosition) { 
			// The same factor applies to local x, so x 2 becomes about 2.37 on 1280x720; y and z
			// are unchanged.
			float x = ((transform.localPosition.x * DefaultScreenHeight)/DefaultScreenWidth) * (cW/cH); 
			transform.localPosition= new Vector3(x, transform.localPosition.y, transform.localPosition.z); 
		} 
	}
}
