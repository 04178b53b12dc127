using UnityEngine;

public class homegame : MonoBehaviour {

	public float time;
	
	private int contagem;
	
	public string scene;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		time += Time.deltaTime;
		
		if((time-contagem) > 1) 
		{
			contagem=contagem+1;
		}
		
		// time starts from its inspector value, and the scene loads once it reaches 5.
		if(time >= 5)
		{
			Application.LoadLevel(scene);
		}
	}
}
