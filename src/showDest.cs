/*
 * ShowDest grows "destPoint" to full scale over one second after a 0.5 s delay. Its completion
 * callback hidetags then shrinks it back to zero after a further 4 s pause.
 */
using UnityEngine;

public class showDest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowDest()
	{

		iTween.ScaleTo(GameObject.Find("destPoint"), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "hidetags", "oncompletetarget", gameObject));
	}
	
	void hidetags()
	{
		iTween.ScaleTo(GameObject.Find("destPoint"), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "delay", 4f, "easetype", iTween.EaseType.easeInSine));
	}
}
