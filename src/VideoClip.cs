using UnityEngine;
using System.Collections;

[RequireComponent( typeof(AudioSource))]
public class VideoClip : MonoBehaviour
{


	private bool playedVideo;
	private float alphaFadeValue;
	public Texture2D blackTexture;

	public Transform camMenu;

	public Material tableMat;
	public Material paddlePlayerOne;
	public Material paddlePlayerTwo;
	public Material puck;

	public Texture[] tables;
	public Texture[] paddles;
	public Texture[] pucks;
	
	private void Start ()
	{
		alphaFadeValue = 0.3f;
		Screen.orientation = ScreenOrientation.Portrait;
		int video=PlayerPrefs.GetInt("video");
	
		if(video == 0)
		{
			camMenu.gameObject.SetActive(false);
			StartCoroutine(playVideo());
		}
		else
		{
			camMenu.gameObject.SetActive(true);
			this.enabled = false;
		}

		ChangeTexturesForSinglePlayer();
		PlayerPrefs.SetInt("video",0);
	}
	private IEnumerator playVideo()
	{
#if !UNITY_EDITOR
		Handheld.PlayFullScreenMovie ("Final.mp4", Color.black,FullScreenMovieControlMode.Hidden,FullScreenMovieScalingMode.AspectFit);
#endif
		yield return null;
        camMenu.gameObject.SetActive(true);
        if(GetComponent<AudioListener>())
        {
            GetComponent<AudioListener>().audio.volume =0;
        }

		playedVideo=true;
	}

	private void OnGUI()
	{
		//Fadings
		if(playedVideo)
		{
			Debug.Log("played");
			alphaFadeValue -= Mathf.Clamp01(Time.deltaTime / 5);

			GUI.color = new Color(0,0,0,alphaFadeValue);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackTexture);


		}
		else
		{
			Debug.Log("Playing");
		}

		if(alphaFadeValue <0)
		{

			this.enabled =false;

		}
	}


	private void ChangeTexturesForSinglePlayer()	
	{
		int indexTable=0;
		int indexPaddle=0;
		int indexPuck=0;

		indexPuck = PlayerPrefs.GetInt("puck");
		puck.mainTexture = pucks[indexPuck]; 

		indexTable = PlayerPrefs.GetInt("table");
		tableMat.mainTexture = tables[indexTable];

		indexPaddle=PlayerPrefs.GetInt("paddle");
		paddlePlayerOne.mainTexture = paddles[indexPaddle];
	}
}
