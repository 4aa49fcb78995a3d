/*
 * Holds Inspector-assigned references to four Text fields and five Buttons. Its Start and Update
 * are empty, so the component itself never reads, changes or listens to any of them.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GuanKaYuLanUI : MonoBehaviour {

	[SerializeField]
	private Text guanKaText;

	[SerializeField]
	private Text bossNameText;

	[SerializeField]
	private Text bossHPText;

	[SerializeField]
	private Text zuiSuTongGuanText;

	[SerializeField]
	private Button liftButton;

	[SerializeField]
	private Button rightButton;

	[SerializeField]
	private Button kaiShiButton;

	[SerializeField]
	private Button nanDuButton01;

	[SerializeField]
	private Button nanDuButton02;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
