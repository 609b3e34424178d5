/*
 * After 0.8 seconds, slides this object from x 2 into its placed position.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {
   
	void Start() {
		iTween.MoveFrom(gameObject, iTween.Hash("x", 2, "delay", .8));
	}
	
}
