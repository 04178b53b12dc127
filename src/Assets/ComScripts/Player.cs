/*
 * Each frame, moves the player forward along its facing, while taps near the screen edges shift it
 * 5 units sideways or up and down. Collisions with the nine lane tags set which of the four shifts
 * are allowed, so the lanes behave like a 3x3 grid whose edges block outward moves. Other tags
 * turn the player by a fixed or random quarter turn, or swap which of two turn objects sits at the
 * collider position.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	public GameObject Way1;
	public GameObject Way2;
	public GameObject Way3;
	public GameObject Way4;
	public GameObject Way5;
	public GameObject Way6;
	public GameObject Way7;
	public GameObject Way8;
	public GameObject Way9;
	
	public KeyCode left;
	public KeyCode right;
	
	public bool leftOK;
	public bool rightOK;
	public bool upOK;
	public bool downOK;
	
	public float VerticalAxis;
	public float VerticalAxisSpeed;
	public float Vel;
	
	public int randomTurn;
	public int randomValue;
	public int LeftToucharea;
	public int RightToucharea;
	
	
	public int UpToucharea;
	public int DownToucharea;
	
	public GameObject TLeft;
	public GameObject TRight;
	public GameObject random;
	
	public GameObject InverseTurn;
	public GameObject NormalTurn;
	
	public GameObject CollisorPosition;
    public GameObject NeutralPosition;
	
	public GameObject GeralColl;
	
	public static Player instance;

	// Use this for initialization
	void Start () 
	{
		
		randomValue = Random.Range(0, 2);
		
		leftOK = true;
		rightOK = true;
		
		upOK = true;
		downOK = true;
		
		Way1 = GameObject.FindGameObjectWithTag ("Way.1");
		Way2 = GameObject.FindGameObjectWithTag ("Way.2");
		Way3 = GameObject.FindGameObjectWithTag ("Way.3");
		Way4 = GameObject.FindGameObjectWithTag ("Way.4");
		Way5 = GameObject.FindGameObjectWithTag ("Way.5");
		Way6 = GameObject.FindGameObjectWithTag ("Way.6");
		Way7 = GameObject.FindGameObjectWithTag ("Way.7");
		Way8 = GameObject.FindGameObjectWithTag ("Way.8");
		Way9 = GameObject.FindGameObjectWithTag ("Way.9");
	}
	
	// Update is called once per frame
	void Update() 
	{
		// The rotation is applied before VerticalAxisSpeed is added, so each frame moves along the
		// previous frame's angle.
		transform.rotation = Quaternion.Euler(0.0f, VerticalAxis, 0.0f);
		transform.Translate (Vector3.forward * Vel);
		
		VerticalAxis += VerticalAxisSpeed;
		
		randomTurn = randomValue;
		
		// Turns the stored roll into a turn: 0 gives +90 and 1 gives -90.
		if(randomValue < 1)
		{
			randomTurn = 90;
		}
		else
		{
			randomTurn = -90;
		}
		
		// The touch zones are fixed pixel thresholds that do not depend on screen size: x below
		// 100 or above 860, y below 100 or above 500.
		LeftToucharea = 100;
		RightToucharea = 860;
		
		DownToucharea = 100;
		UpToucharea = 500;
		
		if(leftOK == true)
		{
			// GetButtonDown is true only on the frame of the press, so each tap shifts the player
			// by one 5-unit step.
			if(Input.GetButtonDown("Fire1") )
			{
				if(Input.mousePosition.x < LeftToucharea)
				{	
					transform.Translate (Vector3.left * 5);
				}
			}

		}
		if(rightOK == true)
		{
			if(Input.GetButtonDown("Fire1") )
			{
				if(Input.mousePosition.x > RightToucharea)
				{
					transform.Translate (Vector3.right * 5);
				}
			}
		}
		if(downOK == true)
		{
			if(Input.GetButtonDown("Fire1") )
			{
				if(Input.mousePosition.y < DownToucharea)
				{
					transform.Translate (Vector3.down * 5);
				}
			}
		}
		if(upOK == true)
		{
			if(Input.GetButtonDown("Fire1") )
			{
				if(Input.mousePosition.y > UpToucharea)
				{
					transform.Translate (Vector3.up * 5);
				}
			}
		}
		
		// Wraps the angle back to 0 after a full turn: 270 + 90 = 360 becomes 0, and -360 is
		// handled the same way below.
		if(VerticalAxis >= 360)
		{
			VerticalAxis = 0;
		}
		
		if(VerticalAxis <= -360)
		{
			VerticalAxis = 0;
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		switch(other.gameObject.tag)
		{
		// Way.1 to Way.3 block moving up, and Way.7 to Way.9 block moving down. Way.1, 4 and 7
		// block moving left, and Way.3, 6 and 9 block moving right. Way.5 allows all four.
		case "Way.1":
			leftOK = false;
			rightOK = true;
			
			upOK = false;
			downOK = true;
			
			break;
			
			case "Way.2":
			
			leftOK = true;
			rightOK = true;
			
			upOK = false;
			downOK = true;
			
			break;
			
			case "Way.3":
			
			leftOK = true;
			rightOK = false;
			
			upOK = false;
			downOK = true;
			
			break;
			
			case "Way.4":
			
			leftOK = false;
			rightOK = true;
			
			upOK = true;
			downOK = true;
			
			break;
			
			case "Way.5":
			
			leftOK = true;
			rightOK = true;
			
			upOK = true;
			downOK = true;
			
			break;
			
			case "Way.6":
			
			leftOK = true;
			rightOK = false;
			
			upOK = true;
			downOK = true;
			
			break;
			
			case "Way.7":
			
			leftOK = false;
			rightOK = true;
			
			upOK = true;
			downOK = false;
			
			break;
			
			case "Way.8":
			
			leftOK = true;
			rightOK = true;
			
			upOK = true;
			downOK = false;
			
			break;
			
			case "Way.9":
			
			leftOK = true;
			rightOK = false;
			
			upOK = true;
			downOK = false;
			
			break;
			
		case "GeralColl" :
			
			Debug.Log("GeralColl");
			
			break;
			
		case "Union1" :
			
			// Union1 and Union2 mirror each other: one turn object moves to the collider position
			// and the other is parked at the neutral position.
			NormalTurn.transform.position = CollisorPosition.transform.position;
			InverseTurn.transform.position = NeutralPosition.transform.position;
			
			break;
			
		case "Union2" :
			
			InverseTurn.transform.position = CollisorPosition.transform.position;
			NormalTurn.transform.position = NeutralPosition.transform.position;
			
			break;
			
		case "TLeft" :
			VerticalAxis -= 90;
			break;
			
		case "TRight" :
			VerticalAxis += 90;
			break;
			
		case "Random" :
			
			// The new roll only affects later Random hits; randomTurn was set from the previous
			// roll in Update, so this turn still uses that earlier value.
			randomValue = Random.Range(0, 2);

			VerticalAxis += randomTurn;
			
			Debug.Log (randomValue);

			
			break;
		}
		
	}
}
