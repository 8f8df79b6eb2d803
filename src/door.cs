/*
 * Plays the "open" and "close" Animation clips on the object tagged "SF_Door" when any collider
 * enters or leaves this trigger.
 */
using UnityEngine;

public class door : MonoBehaviour {
	private GameObject thedoor;
	void OnTriggerEnter (Collider obj) {
	// The door is looked up again on each event rather than cached.
	thedoor = GameObject.FindWithTag("SF_Door");
	thedoor.GetComponent<Animation>().Play("open");
	}
	void OnTriggerExit (Collider obj) {
	thedoor = GameObject.FindWithTag("SF_Door");
	thedoor.GetComponent<Animation>().Play("close");
		}
}
