/*
 * Moves one falling coin or gem pickup down each frame and destroys it below local y -320 or when
 * the object named p1004 touches it. Each trigger contact adds to the counters on the panel found
 * in Awake.
 */
using UnityEngine;
using System;

public class CoinAndGemMoveControl : MonoBehaviour {
	private GetGemAndCoinsControl myControl;

	void Awake(){
		myControl = GameObject.Find("FindCoinsAndGemsPagePanel(Clone)").GetComponent<GetGemAndCoinsControl>();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.Translate (Vector3.down * 0.3f * Time.deltaTime, Space.Self);
		if (this.transform.localPosition.y < -320f) {
			Destroy(this.gameObject);
		}
	}

	void onTrackFinish(){
		Destroy (this.gameObject);
	}

	void OnTriggerEnter(Collider other){
		// Adds 3000 coins per contact while coins are under 300000, and 3 gems while gems are
		// under 30.
		if (this.gameObject.name.Contains ("Coin")&&myControl.coinsNum<300000 &&! myControl.isStop) {
			myControl.coinsNum+=3000;
		}
		if (this.gameObject.name.Contains ("Gem") &&! myControl.isStop &&myControl.gemNum<30) {
			myControl.gemNum+=3;
		}
		if (other.name == "p1004") {
			Destroy (this.gameObject);
		}
	}
}
