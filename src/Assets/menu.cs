using UnityEngine;

public class menu : MonoBehaviour {

	public string Scene;
	
	// Use this for initialization
	void Start () 
	{
		

	
		}
	

	
	// Update is called once per frame
	void Update () 
	{
		

	
		}
	
	/// <summary>
	/// Runs only if this object has a collider; loads the scene whose name is stored in Scene.
	/// </summary>
	void OnMouseDown()
	{
		Application.LoadLevel (Scene);
	}
	
	void OnMouseUp()
	{
	}
}
