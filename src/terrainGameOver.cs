using UnityEngine;

public class terrainGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Entering this trigger has no effect in this class.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
	
	}


	// Update is called once per frame
	void Update () {
	
	}
}
