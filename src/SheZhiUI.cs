/*
 * Counts clicks on one button and shows a hidden GameObject once 15 clicks are reached. It stays
 * shown until Start runs again and resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheZhiUI : MonoBehaviour {

	[SerializeField]
	private Button myButton;

	[SerializeField]
	private GameObject FLButton;

	private int isOpen;
	private int clickCiShu;

	// Use this for initialization
	void Start () {
		isOpen = 0;
		clickCiShu = 0;
		PanDuanButton ();
		myButton.onClick.AddListener (OnClick);
	}


	void OnClick(){
		clickCiShu++;
		if (clickCiShu >= 15) {
			isOpen = 1;
		}
		PanDuanButton ();
	}

	void PanDuanButton(){
		if (isOpen == 1) {
			FLButton.SetActive (true);
		} else {
			FLButton.SetActive (false);
		}
	}
}
