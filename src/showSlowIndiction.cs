/*
 * On its first trigger entry, slowText is shown at alpha 150 of 255. One second later, objects
 * "col1" to "col4" are moved to local (0,-40,0) and slowText is made fully transparent.
 */
using UnityEngine;
using System.Collections;

public class showSlowIndiction : MonoBehaviour {
	
	
	bool once;
	
	public GameObject slowText;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {

		if(!once)
		{
			slowText.GetComponent<tk2dSprite>().color=new Color32(255,255,255,150);
			
			StartCoroutine(hideSlowText());

			once=true;
		}
		
		 
	}
	
	
	IEnumerator hideSlowText(){
		yield return new WaitForSeconds(1f);
		
		for( int i=1; i<5; i++)
		{

			GameObject.Find("col"+i).transform.localPosition=new Vector3(0,-40,0);
		}
		
		slowText.GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
