/*
 * On collision, iTween motion stops on objects picked by the other object's name or tag. Ship
 * simulators 3 and 4 stop two dummy ships, and 5 and 6 stop one each. Any of gate1 to gate3 stops
 * all three gates, a "gallon" object stops itself, and a "shark" object pauses the splineMove on
 * its parent.
 */
using UnityEngine;

public class stopColl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision other)
	{
	

		if(other.gameObject.name=="CruiseShipSimulator3" || other.gameObject.name=="CruiseShipSimulator4")
		{
			iTween.Stop(GameObject.Find("dummycruiseShip1"));
			iTween.Stop(GameObject.Find("dummycruiseShip2"));
		}
		
		if(other.gameObject.name=="CruiseShipSimulator5")
		{
			iTween.Stop(GameObject.Find("dummycruiseShip3"));
			
		}
		
		if(other.gameObject.name=="CruiseShipSimulator6")
		{
			iTween.Stop(GameObject.Find("dummycruiseShip4"));
			
		}
		
		if(other.gameObject.name=="gate1" || other.gameObject.name=="gate2" || other.gameObject.name=="gate3")
		{
			for(int i=1; i<4; i++)
			{
				
				iTween.Stop(GameObject.Find("gate"+i));
	
			}
			
		}


	  if(other.gameObject.tag=="gallon"){


			iTween.Stop(other.gameObject);




		}

		if(other.gameObject.tag=="shark"){
			
			GameObject shark= other.gameObject.transform.parent.gameObject;
			shark.GetComponent<SWS.splineMove>().Pause(0f);
			
		}
				
	}

	// Update is called once per frame
	void Update () {
	
	}
}
