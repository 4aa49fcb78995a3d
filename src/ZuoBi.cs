using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Wipes ObscuredPrefs, the Easy Save default folder and ChongWuPool's save when its scene starts.
/// </summary>
public class ZuoBi : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ObscuredPrefs.DeleteAll ();
		ES2.DeleteDefaultFolder ();	//晒除异常信息
		ChongWuPool.Instens.DeleteSave ();
	}
}
