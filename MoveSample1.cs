/*
 * After 0.6 seconds, tweens this object's x position to 0.25.
 */
using UnityEngine;

public class MoveSample1 : MonoBehaviour {
   
	void Start() {
		iTween.MoveTo(gameObject, iTween.Hash("x", .25, "delay", .6));
	}
	
}
