/*
 * Springs a net trap on the player. It swaps the flat net for the closed one, holds the player at
 * playerPos and shows the death message. Three seconds later it sets Objectives.GameOver.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
public class TrapScript : MonoBehaviour {
	public GameObject playerPos,net,GolNet;
	bool TranslateUP;
	Vector3 pos,UpPos;
	// Use this for initialization
	void Start () {
		pos = GolNet.transform.position;
		// The closed net rises 2 units. Lerp by deltaTime/2 moves it a small share of the
		// remaining gap each frame, so it slows as it nears the top.
		UpPos = new Vector3(pos.x, pos.y + 2f, pos.z);
		GolNet.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
			if(TranslateUP)
				GolNet.transform.position = Vector3.Lerp (GolNet.transform.position, UpPos, Time.deltaTime / 2f);
	}

		void OnTriggerEnter(Collider c){
			if (c.GetComponentInParent<PlayerBehaviour>() != null) {
					net.SetActive(false);
					GolNet.SetActive(true);
					GameObject player= c.GetComponentInParent<PlayerBehaviour>().gameObject;
					
					// Parenting the player to playerPos and copying its pose pins the player at
					// that anchor.
					player.transform.SetParent(playerPos.transform);
					player.transform.position=playerPos.transform.position;
					player.transform.rotation=playerPos.transform.rotation;
					
					player.GetComponent<Animator>().SetTrigger("Trapped");
					
					player.GetComponent<PlayerBehaviour>().DeathCause.GetComponent<Text> ().text = "You were trapped in a net. Watch out for traps next time";
					player.GetComponent<PlayerBehaviour>().DeathCause.SetActive (true);
					TranslateUP = true;
					Invoke ("GameOver",3f);
			}
		}

		void GameOver(){
			Objectives.GameOver = true;
		}

}
}
