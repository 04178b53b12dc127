/*
 * Holds the score and the pause flag in a static singleton that other scripts read. Each GUI pass
 * it draws the orb count and a pause button, and it mutes its audio while paused.
 */
using UnityEngine;

public class OnScreen : MonoBehaviour {
	
	
	public int Points;
	
	public bool paused;
	
	public static OnScreen instance;
	
	public float MusicVolume;
	
	public Texture2D TexturePause;
	
	public GUIStyle PointSkin;

	// Use this for initialization
	void Start () 
	{
		// This is assigned in Start, so scripts reading instance rely on this Start having already
		// run.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Debug.Log("width" + Screen.width + "height" + Screen.height);
		
		
		
	}
	
	void OnGUI()
	{
		GUI.Label (new Rect(0, 0, 200, 100), "Orbs " + Points + "/50", PointSkin);
		
		if(paused == true)
		{
			GUI.Label(new Rect(Screen.width/2, Screen.height/2, 100, 100), "Pause", PointSkin);
			audio.volume = 0.0f;
		}
		else
		{
			audio.volume = 0.2f;
		}
		
		if(GUI.Button(new Rect(Screen.width - 100, Screen.height - 100, TexturePause.width, TexturePause.height), TexturePause))
		{
			paused = !paused;
		}
		
	}
	
	/// <summary>
	/// Keeps the pause flag in step with the application being paused or resumed.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		paused = pauseStatus;
	}

}
