/*
 * A persistent singleton that owns the game's audio sources: background music, UI and combat
 * effect channels, and player voice channels. Start reads the saved mute flag through
 * ObscuredPrefs, applies it to all sources, then loads a random background track. Callers hand a
 * clip to the method for one channel, which swaps that source's clip and restarts it. The
 * Randomize methods also pick one clip from several and a random pitch. JingYinMusic and
 * HuiFuMusic change every source's mute and save the flag so the next launch restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class MusicManager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to reach Awake; any later copy destroys its own GameObject.
	/// </summary>
	public static MusicManager instance = null; //单例模式（全部通过这里来访问脚本）

	public AudioSource musicSource;		//背景音乐
	public AudioClip tongGuanYinYue;	//通关音乐

	public AudioSource tapSource01;		//界面01ＵＩ音效
	public AudioSource hitSource01;		//战斗界面ＵＩ音效01
	public AudioSource hitSource02;		
	public AudioSource hitSource03;		
	public AudioSource hitSource04;		
	public AudioSource hitSource05;		
	public AudioSource hitSource06;		
	public AudioSource hitSource07;
	public AudioSource jiNengSource01;	//技能音效01
	public AudioSource bossSource01;	//BOSS音效01
	public AudioSource huiFuSource01;	//恢复音效

	//音乐大小号混音
	public AudioSource playerSource_GongJi;//普通攻击
	public AudioSource playerSource_JiNeng;//技能

	public AudioSource playerSource_ShouShang;//受伤
	public AudioSource playerSource_SiWang;//死亡										
															

	/// <summary>
	/// ObscuredPrefs key for the mute flag; 1 means muted and 0 means sound on.
	/// </summary>
	private string jingYinKey = "JingYin_Key";
	[SerializeField]
	private int isJingYin;
	public int IsJingYin{
		get{ return isJingYin;}
	}

	/// <summary>
	/// Bounds for the random pitch in the Randomize methods. With 0.95 and 1.05, each play sounds
	/// up to 5% lower or higher.
	/// </summary>
	public float lowPitchRange = 0.95f;	//最低音调范围
	public float highPitchRange = 1.05f;	//最高音调范围

	//初始化单例模式
	void Awake () {
		if (instance == null) {	
			instance = this;
		}else if (instance != this){	//静态变量
			Destroy (gameObject);
		}
		// Keeps the manager and its audio sources alive across scene loads.
		DontDestroyOnLoad (gameObject);
	}


	public void SetBGM(){
		// Integer Random.Range excludes its upper bound, so the index runs from 0 to 25. The "00"
		// format pads it to two digits, so 7 loads Sounds/BGM/BGM_ZD_07.
		musicSource.clip = Resources.Load<AudioClip> ("Sounds/BGM/BGM_ZD_" + Random.Range (0, 26).ToString ("00"));
		musicSource.Play ();
	}


	public void ShengLiBGM(){
		musicSource.clip = tongGuanYinYue;
		// Looping is turned off so the clear track plays only once.
		musicSource.loop = false;
		musicSource.Play ();
	}

	void Start () {
		// Restores the saved mute state, then starts a random background track.
		Init ();
		SetBGM ();
	}
	private void Init(){
		// Defaults to 0 (sound on) when nothing has been saved. Only 1 and 0 are handled; any
		// other stored value leaves each source's mute as set in the scene.
		isJingYin = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt (jingYinKey, 0);

		if (isJingYin == 1) {
			musicSource.mute = true;
			tapSource01.mute = true;
			hitSource01.mute = true;
			hitSource02.mute = true;
			hitSource03.mute = true;
			hitSource04.mute = true;
			hitSource05.mute = true;
			hitSource06.mute = true;
			hitSource07.mute = true;
			jiNengSource01.mute = true;
			bossSource01.mute = true;
			huiFuSource01.mute = true;
			playerSource_GongJi.mute = true;
			playerSource_JiNeng.mute = true;
			playerSource_ShouShang.mute = true;
			playerSource_SiWang.mute = true;
		} else if (isJingYin == 0) {
			musicSource.mute = false;
			tapSource01.mute = false;
			hitSource01.mute = false;
			hitSource02.mute = false;
			hitSource03.mute = false;
			hitSource04.mute = false;
			hitSource05.mute = false;
			hitSource06.mute = false;
			hitSource07.mute = false;
			jiNengSource01.mute = false;
			bossSource01.mute = false;
			huiFuSource01.mute = false;
			playerSource_GongJi.mute = false;
			playerSource_JiNeng.mute = false;
			playerSource_ShouShang.mute = false;
			playerSource_SiWang.mute = false;
		}
	}
	/// <summary>
	/// Each PlaySingle method replaces its channel's clip and restarts it, so a clip still playing
	/// on that channel is cut off. Separate channels let several effects overlap.
	/// </summary>
	public void PlaySingle_01(AudioClip clip){
		tapSource01.clip = clip;
		tapSource01.Play ();
	}

	public void PlaySingle_Hit_01(AudioClip clip){
		hitSource01.clip = clip;
		hitSource01.Play ();
	}

	public void PlaySingle_Hit_02(AudioClip clip){
		hitSource02.clip = clip;
		hitSource02.Play ();
	}

	public void PlaySingle_Hit_03(AudioClip clip){
		hitSource03.clip = clip;
		hitSource03.Play ();
	}

	public void PlaySingle_Hit_04(AudioClip clip){
		hitSource04.clip = clip;
		hitSource04.Play ();
	}

	public void PlaySingle_Hit_05(AudioClip clip){
		hitSource05.clip = clip;
		hitSource05.Play ();
	}

	public void PlaySingle_Hit_06(AudioClip clip){
		hitSource06.clip = clip;
		hitSource06.Play ();
	}

	public void PlaySingle_Hit_07(AudioClip clip){
		hitSource07.clip = clip;
		hitSource07.Play ();
	}

	public void PlaySingle_JiNeng_01(AudioClip clip){
		jiNengSource01.clip = clip;
		jiNengSource01.Play ();
	}

	public void PlaySingle_Boss_01(AudioClip clip){
		bossSource01.clip = clip;
		bossSource01.Play ();
	}

	public void PlaySingle_HuiFu_01(AudioClip clip){
		huiFuSource01.clip = clip;
		huiFuSource01.Play ();
	}

	//战士伤害
	public void RandomizeSfx_PlayerHit (params AudioClip[] clips) {
		// clips must hold at least one clip, because Random.Range(0, 0) returns 0 and indexing an
		// empty array throws. With three clips, the index is 0, 1 or 2.
		int randomIndex = Random.Range (0, clips.Length);   //确定0～i之间一个随机数(大于等于0并小于clips.Length)
		// Float Random.Range includes both bounds. The pitch stays on the source until the next
		// call changes it.
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);   //随机生成一个在最低音调范围和最高音调范围之间的一个数

		playerSource_GongJi.pitch = randomPitch;
		playerSource_GongJi.clip = clips [randomIndex];					
		playerSource_GongJi.Play ();
	}

	//战士技能
	public void RandomizeSfx_PlayerJiNeng (params AudioClip[] clips) {
		int randomIndex = Random.Range (0, clips.Length);   //确定0～i之间一个随机数(大于等于0并小于clips.Length)
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);   //随机生成一个在最低音调范围和最高音调范围之间的一个数

		playerSource_JiNeng.pitch = randomPitch;
		playerSource_JiNeng.clip = clips [randomIndex];
		playerSource_JiNeng.Play ();
	}

	//战士受伤
	public void RandomizeSfx_PlayerShouShang (params AudioClip[] clips) {
		int randomIndex = Random.Range (0, clips.Length);   //确定0～i之间一个随机数(大于等于0并小于clips.Length)
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);   //随机生成一个在最低音调范围和最高音调范围之间的一个数

		playerSource_ShouShang.pitch = randomPitch;
		playerSource_ShouShang.clip = clips [randomIndex];
		playerSource_ShouShang.Play ();
	}

	//战士死亡(已死亡，此方法为预备)
	public void PlaySingle_Player_SiWang(AudioClip clip){
		playerSource_SiWang.clip = clip;
		playerSource_SiWang.Play ();
	}



	public void RandomizeSfx_01 (params AudioClip[] clips) {
		int randomIndex = Random.Range (0, clips.Length);   //确定0～i之间一个随机数(大于等于0并小于clips.Length)
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);   //随机生成一个在最低音调范围和最高音调范围之间的一个数

		// PlaySingle_01 also uses tapSource01 and does not touch pitch, so a clip played there
		// afterwards keeps this random pitch.
		tapSource01.pitch = randomPitch;
		tapSource01.clip = clips [randomIndex];
		tapSource01.Play ();
	}

	public void RandomizeSfx_Hit_01 (params AudioClip[] clips) {
		int randomIndex = Random.Range (0, clips.Length);   
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);  

		hitSource01.pitch = randomPitch;
		hitSource01.clip = clips [randomIndex];
		hitSource01.Play ();
	}


	public void JingYinMusic(){
		// Saves 1 before muting so the choice survives a restart. The sixteen sources muted here
		// must match the lists in Init and HuiFuMusic.
		isJingYin = 1;

		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(jingYinKey, isJingYin);

		musicSource.mute = true;
		tapSource01.mute = true;
		hitSource01.mute = true;
		hitSource02.mute = true;
		hitSource03.mute = true;
		hitSource04.mute = true;
		hitSource05.mute = true;
		hitSource06.mute = true;
		hitSource07.mute = true;
		jiNengSource01.mute = true;
		bossSource01.mute = true;
		huiFuSource01.mute = true;

		playerSource_GongJi.mute = true;
		playerSource_JiNeng.mute = true;
		playerSource_ShouShang.mute = true;
		playerSource_SiWang.mute = true;
	}

	public void HuiFuMusic(){
		// Mirror of JingYinMusic: saves 0 and unmutes the same sixteen sources.
		isJingYin = 0;

		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(jingYinKey, isJingYin);

		musicSource.mute = false;
		tapSource01.mute = false;
		hitSource01.mute = false;
		hitSource02.mute = false;
		hitSource03.mute = false;
		hitSource04.mute = false;
		hitSource05.mute = false;
		hitSource06.mute = false;
		hitSource07.mute = false;
		jiNengSource01.mute = false;
		bossSource01.mute = false;
		huiFuSource01.mute = false;

		playerSource_GongJi.mute = false;
		playerSource_JiNeng.mute = false;
		playerSource_ShouShang.mute = false;
		playerSource_SiWang.mute = false;
	}
}
