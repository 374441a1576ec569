/*
 * Cycles a GUITexture through animationImages, showing the next frame whenever more than
 * animationInterval seconds have passed.
 */
using UnityEngine;

public class TtileAnimation : MonoBehaviour {
	
	public Texture2D [] animationImages;	
	public float animationInterval =0.25f;
	
	private float lastAnimationTime;
	private int index;
	private int totalImageCount;
	
	private GUITexture thisTexture;
	
	private void Start()
	{
		lastAnimationTime = Time.time;
		totalImageCount = animationImages.Length;
		thisTexture =  guiTexture;
		thisTexture.texture = animationImages[0];
	}
	
	private void FixedUpdate()
	{
		float time = Time.time;
		if( time - lastAnimationTime > animationInterval)
		{
			// index is still 0 on the first tick, so frame 0 shows twice; after the last image it
			// wraps to 0.
			thisTexture.texture = animationImages[index];
			index++;
			lastAnimationTime = time;
			if(index >= totalImageCount)
			{
				index = 0;
			}
		}
	}
}
