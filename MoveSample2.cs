/*
 * Slides this object in from y 0.45, then activates menuobj 0.9 seconds after Start.
 */
using UnityEngine;

public class MoveSample2 : MonoBehaviour {
    public GameObject menuobj;
	void Start() {
		iTween.MoveFrom(gameObject, iTween.Hash("y", .45f, "delay", .05));
        this.Invoke("menu", 0.9f);
	}
    void menu() {
        menuobj.SetActive(true);
    }
	
}
