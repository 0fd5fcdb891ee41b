/*
 * At Start, zeroes the alpha of every non-transparent pixel in this sprite's texture, keeping RGB.
 * GetPixel needs a readable texture.
 */
using UnityEngine;

public class render_mask : MonoBehaviour {

	// Use this for initialization

	private SpriteRenderer spriteRenderer;

	void Start () {
		spriteRenderer = this.GetComponent<SpriteRenderer>();	
		var tex2D = spriteRenderer.sprite.texture;
		for (var x = 0; x < tex2D.width; x++) {
			for (var y = 0; y < tex2D.height; y++) {
				Color c = tex2D.GetPixel(x,y);
				if(c.a != 0) {
					Color newColor = new Color(c.r, c.g , c.b, 0);
					tex2D.SetPixel(x,y, newColor);
				}
			}
		}
		// Apply uploads the edited pixels; without it the changes are not shown.
		tex2D.Apply();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
