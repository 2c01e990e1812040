/*
 * Plays a frame animation on a UI Image, advancing through spriteList once every interval seconds
 * from enable. It wraps when loop is set; otherwise it clears the sprite after the last frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WCGSfxSpriteAnimation : MonoBehaviour {

	public Image animSprite;

	public List<Sprite> spriteList;

	public bool loop;

	public float interval;

	private int index;
	private float time;

	void OnEnable () {
		index = 0;
		time = Time.time;
		Render();
	}

	void Update () {
		if (Time.time - time < interval)
			return;

		// Adding interval instead of resetting to now keeps frames on schedule, so after a stall
		// Update advances one frame per call until caught up.
		time += interval;
		index++;

		Render();
	}

	void Render () {
		int count = spriteList.Count;
		if (animSprite == null || count == 0)
			return;

		if (loop)
			index %= count;

		if (index >= count)
			animSprite.sprite = null;
		else
			animSprite.sprite = spriteList[index];
	}
}
