/*
 * When an object named "Colliders" or one of four named aircraft parts enters this trigger before
 * time has run out, the device vibrates. The "Track" object's trackGameObjects is then marked
 * crashed and its GameOver is called.
 */
using UnityEngine;

public class waterGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
	
		if(other.gameObject.name=="Colliders" || other.gameObject.name=="BodyRightCapsule" || other.gameObject.name=="NoseCapsule" || other.gameObject.name=="AileronRightBox" || other.gameObject.name=="NoseSphere")
			{
				
					if(!GameObject.Find("Track").GetComponent<trackGameObjects>().timeOver)
					{
						Handheld.Vibrate();
						GameObject.Find("Track").GetComponent<trackGameObjects>().crashed=true;
						GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
						
					}
				
			}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
