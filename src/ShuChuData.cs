using UnityEngine;

/// <summary>
/// Has no fields and no logic, so adding it changes nothing.
/// </summary>
public class ShuChuData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
