/*
 * Drives a player controller. Each frame that the game is not paused, it moves forward by Vel and
 * steers sideways while the pointer is held on either half of the screen. It raises its speed at
 * score milestones and, after hitting a trap, slows down until it loads the game-over scene. It
 * reads the pause flag and the score from the OnScreen singleton, so that object's Start must run
 * first. Collisions nudge it off side limits, turn it, swap the two lane colliders, collect orbs
 * and reset its position.
 */
using UnityEngine;

public class OldPlayer : MonoBehaviour {
	public bool leftOK;
	public bool rightOK;
	
	public KeyCode left;
	public KeyCode right;
	private float leftvel;
	private float rightvel;
	public float VerticalAxis;
	
	public GameObject HighWay;
	public GameObject LowWay;
	
	public float Vel;
	public bool Died;
	
	public string Gameover;

	// Use this for initialization
	void Start () 
	{
		HighWay = GameObject.FindGameObjectWithTag ("HighColl");
		LowWay = GameObject.FindGameObjectWithTag ("LowColl");
		leftvel = 0.1f;
		rightvel = 0.1f;
		Died = false;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
		// Returning here freezes movement, input and speed changes for as long as the game is
		// paused.
		if(OnScreen.instance.paused == true)
		{
			return;
		}
		transform.Translate (Vector3.forward * Vel);
		
		leftOK = true;
		rightOK = true;
		
		if(leftOK == true)
		{
			if(Input.GetButton ("Fire1") )
			{
				// The screen is split at its horizontal midpoint, and each held frame moves the
				// player 0.1 units; a pointer exactly on the midpoint moves neither way.
				if(Input.mousePosition.x < Screen.width/2)
				{
					transform.Translate (Vector3.left * leftvel);
				}
			}
			
		}
		if(rightOK == true)
		{
			if(Input.GetButton ("Fire1") )
			{
				if(Input.mousePosition.x > Screen.width/2)
				{
					transform.Translate (Vector3.right * rightvel);
				}
			}
		}
		
		// These tests use exact equality, so speed changes only while the score equals a milestone
		// and then stays at that value: reaching 10 points sets 0.75, which holds until 20.
		if(OnScreen.instance.Points == 10)
		{
			Vel = 0.75f;
		}
		if(OnScreen.instance.Points == 20)
		{
			Vel = 1.0f;
		}
		if(OnScreen.instance.Points == 30)
		{
			Vel = 1.25f;
		}
		if(OnScreen.instance.Points == 40)
		{
			Vel = 1.5f;
		}
		
		if(Died == true)
		{
			// Speed drops by 2 per second, so from 1.0 it passes zero after about half a second,
			// and the check below then loads GameOver.
			Vel -= 2*Time.deltaTime;
		}
		
		if(Vel < 0.0f)
		{
			Application.LoadLevel("GameOver");
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "LimiteE")
			
		{
			leftOK = false;
			rightOK = false;
			transform.position += new Vector3(0.3f, 0, 0);
		}
		
		if(other.gameObject.tag == "LimiteD")
			
		{
			leftOK = false;
			rightOK = false;
			transform.position += new Vector3(-0.3f, 0, 0);
		}
		if(other.gameObject.tag == "LimiteE2")
			
		{
			leftOK = false;
			rightOK = false;
			transform.position += new Vector3(0, 0, 0.3f);
		}
		
		if(other.gameObject.tag == "LimiteD2")
			
		{
			leftOK = false;
			rightOK = false;
			transform.position += new Vector3(0, 0, -0.3f);
		}
		
		
		
		
		
		switch(other.gameObject.tag)
		{
			
		case "TurnC":
			
			VerticalAxis = 0;
			break;
			
		case "TurnL":
			VerticalAxis -= 90;
			break;
			
		case "TurnR":
			VerticalAxis += 90;
			break;
			
		case "LineTesterH":
			
			HighWay.transform.position = new Vector3(0, 15, 0);
			LowWay.transform.position = new Vector3(0, 0, 0);
			break;
			
		case "LineTesterV":
			
			LowWay.transform.position = new Vector3(0, 15, 0);
			HighWay.transform.position = new Vector3(0, 0, 0);
			break;
			
		case "PointOrb":
			
			// Moving the orb far above the track takes it out of play without destroying it.
			other.gameObject.transform.position = new Vector3(0, 100, 0);
			OnScreen.instance.Points += 1;
			
			break;
			
		case "Die" :
			
			gameObject.transform.position = new Vector3(0, 0, 0);
			VerticalAxis = 0;
			LowWay.transform.position = new Vector3(0, 0, 0);
			HighWay.transform.position = new Vector3(0, 15, 0);
			break;
			
			
		case "trap":
			Died = true;

			break;
			
		}
		
		
		// This runs after every collision, so a turn tag rotates the player at once; any other hit
		// reapplies the current angle.
		transform.rotation = Quaternion.Euler(0.0f, VerticalAxis, 0.0f);
		
		
	}
}
