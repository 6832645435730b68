/*
 * Each frame, if GameManager's firsttimetag and showtag are set and the stored level is 1, "tag1"
 * to "tag5" grow to full scale; clearing firsttimetag keeps this to one run.
 */
using UnityEngine;

public class tagScrript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
void Update () {
	
		if(GameManager.Instance.firsttimetag &&  GameManager.Instance.showtag && PlayerPrefs.GetInt("levelCondiotions") == 1)
		{
			for(int i=1; i<= 5; i++)
			{
				iTween.ScaleTo(GameObject.Find("tag"+i), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "hidetags", "oncompletetarget", gameObject));
			}

			GameManager.Instance.firsttimetag=false;
		}
	}
	
	/// <summary>
	/// iTween calls this once per completed tag tween, so up to five times; each call shrinks all
	/// five tags to zero after a 4 s delay.
	/// </summary>
	void hidetags()
	{
			for(int i=1; i<= 5; i++)
			{
			iTween.ScaleTo(GameObject.Find("tag"+i), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "delay", 4f, "easetype", iTween.EaseType.easeInSine));
				}
	}
}
