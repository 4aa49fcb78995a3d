/*
 * Keeps reusable floating-text objects for five kinds of number, each with its own prefab and
 * list. A Get property hands out the oldest stored object, or instantiates one from the prefab
 * when its list is empty. Callers return objects with the matching Add method. Nothing here
 * resets, activates or deactivates the objects.
 */
using UnityEngine;
using System.Collections.Generic;
public class Pool : MonoBehaviour {

	[SerializeField]
	private GameObject demageTextPrefabs;

	[SerializeField]
	private GameObject heroDamageTextPrefabs;

	[SerializeField]
	private GameObject bossDamageTextPrefabs;

	[SerializeField]
	private GameObject healingTextPrefabs;

	[SerializeField]
	private GameObject baoJiTextPrefabs;

	/// <summary>
	/// Assigned in Awake, so it is usable only after this component wakes. A second Pool in the
	/// scene overwrites it.
	/// </summary>
	public static Pool Instens { get; private set; }

	private List<GameObject> demageTextPool = new List<GameObject>();

	private List<GameObject> herosTextPool = new List<GameObject>();

	private List<GameObject> bossTextPool = new List<GameObject>();

	private List<GameObject> healingTextPool = new List<GameObject>();

	private List<GameObject> baoJiTextPool = new List<GameObject>();
	// Use this for initialization

	void Awake () {
		Instens = this;
	}

	void Start () {
	
	}

	void Update () {
	
	}


	public void AddDemageText_pool(GameObject t){
		// There is no duplicate check, so adding the same object twice lets two Get calls return
		// it.
		demageTextPool.Add (t);
	}

	public GameObject GetDemageText {
		get {
			if (demageTextPool.Count > 0) {
				// Taking from index 0 gives first-in, first-out reuse; RemoveAt(0) shifts the
				// remaining entries down.
				GameObject go = demageTextPool [0];
				demageTextPool.RemoveAt (0);
				return go;
			}
			return Instantiate (demageTextPrefabs);
		}
	}



	public void AddHeroText_Pool(GameObject t){
		herosTextPool.Add (t);
	}

	public GameObject GetHerosDemageText {
		get {
			if (herosTextPool.Count > 0) {
				GameObject go = herosTextPool [0];
				herosTextPool.RemoveAt (0);
				return go;
			}
			return Instantiate (heroDamageTextPrefabs);
		}
	}

	public void AddBossText_Pool(GameObject t){
		bossTextPool.Add (t);
	}

	public GameObject GetBossDemageText {
		get {
			if (bossTextPool.Count > 0) {
				GameObject go = bossTextPool [0];
				bossTextPool.RemoveAt (0);
				return go;
			}
			return Instantiate (bossDamageTextPrefabs);
		}
	}



	public void AddHealingList_Pool(GameObject t){
		healingTextPool.Add (t);
	}

	public GameObject GetHealingText {
		get {
			if (healingTextPool.Count > 0) {
				GameObject go = healingTextPool [0];
				healingTextPool.RemoveAt (0);
				return go;
			}
			return Instantiate (healingTextPrefabs);
		}
	}



	public void AddBaoJiText_Pool(GameObject g){
		baoJiTextPool.Add (g);
	}

	public GameObject GetBaoJiText {
		get {
			if (baoJiTextPool.Count > 0) {
				GameObject go = baoJiTextPool [0];
				baoJiTextPool.RemoveAt (0);
				return go;
			}
			return Instantiate (baoJiTextPrefabs);
		}
	}

}
