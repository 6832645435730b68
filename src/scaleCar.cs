/*
 * Once, the first time an object named "Colliders" leaves this trigger, "carText" slides to y 0.5
 * in 0.1 s and the flatbed model grows to scale 1.2 after a 0.5 s delay.
 */
using UnityEngine;

public class scaleCar : MonoBehaviour {

	bool once;
	
	// Use this for initialization
	void Start () {
		once = false;
	}
	
	void OnTriggerExit(Collider other)
	{	

		if(other.gameObject.name=="Colliders")
		{	
			if(!once){
				iTween.MoveTo(GameObject.Find("carText"), iTween.Hash("y", 0.5f,"time", .1f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "moveback", "oncompletetarget", gameObject));
				
				iTween.ScaleTo(GameObject.Find("Model_Trucks_Flatbed1"), iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", .1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInSine));
				once=true;
			}
				
		}

		
	}
	
	/// <summary>
	/// iTween calls this when the carText tween completes; it waits 1.5 s and then sends the text
	/// to y 15 over 1.5 s.
	/// </summary>
	void moveback()
	{
		iTween.MoveTo(GameObject.Find("carText"), iTween.Hash("y", 15f,"time", 1.5f, "delay", 1.5f, "easetype", iTween.EaseType.easeInSine));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
