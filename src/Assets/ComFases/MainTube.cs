/*
 * Places five orb groups inside a tube. At start it picks one of nine tagged lane objects at
 * random and gives each group its own random depth; every frame after that, it copies that lane's
 * current X and Y onto all five groups while each group keeps its own Z. The depth range comes
 * from the tube's world Z scale, and the lanes are looked up in Start, so Start must run before
 * Update reads them. Because the lane's position is read again every frame, the orbs follow the
 * lane if it moves.
 */
using UnityEngine;

public class MainTube : MonoBehaviour {
	
	public GameObject Way1;
	public GameObject Way2;
	public GameObject Way3;
	public GameObject Way4;
	public GameObject Way5;
	public GameObject Way6;
	public GameObject Way7;
	public GameObject Way8;
	public GameObject Way9;
	public GameObject OrbGroup1;
	public GameObject OrbGroup2;
	public GameObject OrbGroup3;
	public GameObject OrbGroup4;
	public GameObject OrbGroup5;
	
	private int randomOrbPositionXY1;
	private int randomOrbPositionXY2;
	private int randomOrbPositionXY3;
	private int randomOrbPositionXY4;
	private int randomOrbPositionXY5;
	
	private float randomOrbPositionZ1;
	private float randomOrbPositionZ2;
	private float randomOrbPositionZ3;
	private float randomOrbPositionZ4;
	private float randomOrbPositionZ5;
	
	private float OrbZFormula;
	private float MainTubeScaleZ;
	
	private float OrbPositionX;
	private float OrbPositionY;
	private float OrbPositionZ;

	void Start () 
	{
		MainTubeScaleZ = gameObject.transform.lossyScale.z;
		// Half-length of the depth range, which simplifies to 5 * scale - 0.5: a world Z scale of
		// 10 gives 49.5 and a scale of 1 gives 4.5.
		OrbZFormula = 4.5f * MainTubeScaleZ + 4.5f - 0.5f * (10f - MainTubeScaleZ);
		Debug.Log(OrbZFormula);
		// The integer overload excludes its upper bound, so this picks a lane number from 1 to 9,
		// one for each of the nine branches in Update.
		randomOrbPositionXY1 = Random.Range (1, 10);
		
		// The float overload includes both ends; each group draws its depth once here and keeps it
		// for the life of the object.
		randomOrbPositionZ1 = Random.Range (-OrbZFormula, OrbZFormula);
		randomOrbPositionZ2 = Random.Range (-OrbZFormula, OrbZFormula);
		randomOrbPositionZ3 = Random.Range (-OrbZFormula, OrbZFormula);
		randomOrbPositionZ4 = Random.Range (-OrbZFormula, OrbZFormula);
		randomOrbPositionZ5 = Random.Range (-OrbZFormula, OrbZFormula);
		
		// Update reads the position of whichever lane was picked, so the scene needs an object
		// carrying that tag; if the tag is not found, the field stays null.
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
	void Update () 
	{
		
		// Only one branch matches, and always the same one, because the lane number is set once in
		// Start.
		if(randomOrbPositionXY1 == 1)
		{
			OrbPositionX = Way1.transform.position.x;
			OrbPositionY = Way1.transform.position.y;
		}
		if(randomOrbPositionXY1 == 2)
		{
			OrbPositionX = Way2.transform.position.x;
			OrbPositionY = Way2.transform.position.y;
		}
		if(randomOrbPositionXY1 == 3)
		{
			OrbPositionX = Way3.transform.position.x;
			OrbPositionY = Way3.transform.position.y;
		}
		if(randomOrbPositionXY1 == 4)
		{
			OrbPositionX = Way4.transform.position.x;
			OrbPositionY = Way4.transform.position.y;
		}
		if(randomOrbPositionXY1 == 5)
		{
			OrbPositionX = Way5.transform.position.x;
			OrbPositionY = Way5.transform.position.y;
		}
		if(randomOrbPositionXY1 == 6)
		{
			OrbPositionX = Way6.transform.position.x;
			OrbPositionY = Way6.transform.position.y;
		}
		if(randomOrbPositionXY1 == 7)
		{
			OrbPositionX = Way7.transform.position.x;
			OrbPositionY = Way7.transform.position.y;
		}
		if(randomOrbPositionXY1 == 8)
		{
			OrbPositionX = Way8.transform.position.x;
			OrbPositionY = Way8.transform.position.y;
		}
		if(randomOrbPositionXY1 == 9)
		{
			OrbPositionX = Way9.transform.position.x;
			OrbPositionY = Way9.transform.position.y;
		}

		// All five groups share the lane's X and Y and differ only in depth.
		OrbGroup1.transform.position = new Vector3(OrbPositionX, OrbPositionY, randomOrbPositionZ1);
		OrbGroup2.transform.position = new Vector3(OrbPositionX, OrbPositionY, randomOrbPositionZ2);
		OrbGroup3.transform.position = new Vector3(OrbPositionX, OrbPositionY, randomOrbPositionZ3);
		OrbGroup4.transform.position = new Vector3(OrbPositionX, OrbPositionY, randomOrbPositionZ4);
		OrbGroup5.transform.position = new Vector3(OrbPositionX, OrbPositionY, randomOrbPositionZ5);
	}
}
