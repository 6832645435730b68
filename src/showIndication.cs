/*
 * When one of four named aircraft collider parts enters this trigger, the propeller's controller
 * gets slowSpeed, and the "tilt" and "tilttxt" sprites are shown. The "tilt" sprite then rocks
 * about z through 30, -30, 0, 30 and -30 degrees at one-second steps, and both sprites are hidden.
 * After that, stopEnter blocks every later entry.
 */
using UnityEngine;
using System.Collections;

public class showIndication : MonoBehaviour {

	public bool stopEnter;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Unity runs OnTriggerEnter as a coroutine because it returns IEnumerator, so the waits below
	/// pause only this sequence and not the frame loop.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other)
	{
		if(!stopEnter)
		{

			if(other.gameObject.name=="BodyRightCapsule" || other.gameObject.name=="NoseCapsule" || other.gameObject.name=="AileronRightBox"|| other.gameObject.name=="NoseSphere")
			{

				GameObject.Find("AircraftPropeller").GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().slowSpeed=true;
				
				GameObject.Find("tilt").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
				
				GameObject.Find("tilttxt").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
				
				yield return new WaitForSeconds(1f);
				GameObject.Find("tilt").transform.eulerAngles=new Vector3(0,0,30);
				
				yield return new WaitForSeconds(1f);
				GameObject.Find("tilt").transform.eulerAngles=new Vector3(0,0,-30);
				
				yield return new WaitForSeconds(1f);
				GameObject.Find("tilt").transform.eulerAngles=new Vector3(0,0,0);
				
				yield return new WaitForSeconds(1f);
				GameObject.Find("tilt").transform.eulerAngles=new Vector3(0,0,30);
				
				yield return new WaitForSeconds(1f);
				GameObject.Find("tilt").transform.eulerAngles=new Vector3(0,0,-30);
				
				// The waits total 5.5 s, counting this half second; stopEnter is set only after
				// all of them.
				yield return new WaitForSeconds(0.5f);
				GameObject.Find("tilt").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0);
				
				GameObject.Find("tilttxt").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0);
				
				stopEnter=true;
			}
		
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
