/*
 * Shows or hides the inventory panel every frame from the static show flag, which this button and
 * other scripts toggle. Choosing a category activates one of the first four category panels and
 * hides the rest.
 */
using UnityEngine;

public class InventoryButton : MonoBehaviour {



	public static bool show;
	public GameObject InventPanel;
	public GameObject[] inventCatog;
	GameObject inventrybutton;

	// Use this for initialization
	void Start () {
		show = false;
		inventrybutton = GameObject.FindGameObjectWithTag ("InventButton");
	}
	
	// Update is called once per frame
	void Update () {
		if(show)
		{
			InventPanel.SetActive(true);
		}
		else{
			InventPanel.SetActive(false);
		}

	}
	public	void inventButton()
	{
		show = !show;
		inventrybutton.GetComponent<Animator> ().enabled = false;
	}

	public void ChooseInventCatog(int i)
	{
		// The loop bound is fixed at four, so inventCatog needs at least four entries.
		for (int c = 0; c < 4; c++)
		{
			if(c == i)
			{
				inventCatog[c].SetActive(true);
			}
			else
			{
				inventCatog[c].SetActive(false);
			}
		}
	}
}
