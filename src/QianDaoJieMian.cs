/*
 * On each enable and every frame, shows the no-network prompt and hides the other panel whenever
 * TimeGetter reports a time of -1, and does the reverse otherwise. ShanChuCunDang deletes five
 * fixed keys from PlayerPrefs.
 */
using UnityEngine;

public class QianDaoJieMian : MonoBehaviour {

	//没有联网的提示
	[SerializeField]
	private GameObject tiShiGO;

	[SerializeField]
	private GameObject renWuMianBianGO;

	//是否已经定位失败
	private bool shiBai_Bool;

	void Awake () {
		shiBai_Bool = false;
	}

	// Use this for initialization
	void OnEnable () {
		JianChaWangLuo ();
	}

	//检查网络
	private void JianChaWangLuo(){
		if (TimeGetter.Instance.Time == -1) {
			tiShiGO.SetActive (true);
			renWuMianBianGO.SetActive (false);
			return;
		} else {
			tiShiGO.SetActive (false);
			renWuMianBianGO.SetActive (true);
		}
	}

	//删除存档
	public void ShanChuCunDang(){
		// This uses plain PlayerPrefs rather than ObscuredPrefs, so only keys stored through
		// PlayerPrefs are removed.
		PlayerPrefs.DeleteKey ("QianDaoZongShu_Key");
		PlayerPrefs.DeleteKey ("QianDaoTianShu_Key");
		PlayerPrefs.DeleteKey ("QianDaoJinDu_Key");
		PlayerPrefs.DeleteKey ("QianDaoDengDai_Key");
		PlayerPrefs.DeleteKey ("QianDaoMuBiaoTime_Key");
	}

	// Update is called once per frame
	void Update () {
		JianChaWangLuo ();
	}
}
