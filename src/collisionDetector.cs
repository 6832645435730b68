using UnityEngine;

/// <summary>
/// Sits on PakingPoint. The level is won once the truck's "Colliders" object enters its trigger, and
/// trackGameObjects.GameOver then shows no panel.
/// </summary>
public class collisionDetector : MonoBehaviour {

	public bool gameWin;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name=="Colliders")
		{
			gameWin=true;
		}
	}
}
