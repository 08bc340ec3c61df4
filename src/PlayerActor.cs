/*
 * Forwards the OnDeal animation event from a weapon actor to its parent object, found in Start.
 */
using UnityEngine;

public class PlayerActor : MonoBehaviour {
	private GameObject target;
	// Use this for initialization
    void Start()
    {
        target = transform.parent.gameObject;
    }
    void OnDeal(){
		target.SendMessage ("OnDeal", SendMessageOptions.DontRequireReceiver);	
	}
	void Update () {
	
	}
}
