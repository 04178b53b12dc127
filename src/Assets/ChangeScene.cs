using UnityEngine;

public class ChangeScene : MonoBehaviour {

	public string Scene;

	// Use this for initialization
	void Start () 
	{
		

	
		}
	

	
	// Update is called once per frame
	void Update () 
	{
		

	
		}
	
	void OnMouseDown()
	{
		// Runs only if this object has a collider; loads the scene whose name is stored in Scene.
		Application.LoadLevel (Scene);
	}
	
	void OnMouseUp()
	{
	}
}
