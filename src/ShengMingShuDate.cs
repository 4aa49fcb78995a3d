/*
 * Keeps one shared record of an active flag, an auto-refresh flag and an expiry time in
 * milliseconds. These are stored through ES2 under keys encrypted by JiaMi.Encrypt_New. Load moves
 * any value found under an old plain key to its encrypted key. The bonus getters return boosted
 * values only while the flag is set and TimeGetter reports a time other than -1. IsGuoQi clears
 * the flag once the current time passes the expiry.
 */
using UnityEngine;
using LitJson;

public class ShengMingShuDate {
	
	/// <summary>
	/// These fields are static, so every object shares them, and GetIntance hands out a single
	/// object anyway.
	/// </summary>
	private static bool isJiHuo;		//是否激活

	private static bool isZiDongShua;	//是否自动刷新

	private static long guoQiTime;		//生命树过期时间

	public bool IsJiHuo{
		get{ return isJiHuo;}
	}
	public bool IsZiDongShua{
		get{ return isZiDongShua;}
	}
	public long GuoQiTime{
		get{ return guoQiTime;}
	}


	//密钥
	private string isJiHuoKey_New;

	private string isZiDongKey_New;

	private string guoQiKey_New;

	private const string shuMiMa = "CHANGEME";


	/// <summary>
	/// Until this runs, the static fields keep their defaults: false, false and 0.
	/// </summary>
	public void Load(){
		//加密key
		isJiHuoKey_New = JiaMi.Encrypt_New ("ShengMingShuJiHuo_Key", shuMiMa);
		isZiDongKey_New = JiaMi.Encrypt_New ("IsZiDongShua_Key", shuMiMa);
		guoQiKey_New = JiaMi.Encrypt_New ("ShengMingShuGuoQiTime_Key", shuMiMa);

		//激活
		if (ES2.Exists (isJiHuoKey_New)) {
			isJiHuo = ES2.Load<bool> (isJiHuoKey_New);
		} else if (ES2.Exists ("ShengMingShuJiHuo_Key")) {
			isJiHuo = ES2.Load<bool>("ShengMingShuJiHuo_Key");

			//转存，删除
			ES2.Save<bool> (isJiHuo, isJiHuoKey_New);
			// Saving under the encrypted key before deleting the plain one means the value always
			// has a stored copy.
			ES2.Delete ("ShengMingShuJiHuo_Key");
		} else {
			isJiHuo = false;
		}
			
		//自动刷新开关
		if (ES2.Exists (isZiDongKey_New)) {
			isZiDongShua = ES2.Load<bool> (isZiDongKey_New);
		} else if (ES2.Exists ("IsZiDongShua_Key")) {
			isZiDongShua = ES2.Load<bool> ("IsZiDongShua_Key");

			//转存，删除
			ES2.Save<bool> (isZiDongShua, isZiDongKey_New);
			ES2.Delete ("IsZiDongShua_Key");
		} else {
			isZiDongShua = true;
		}

		//生命树关闭时间
		if (ES2.Exists (guoQiKey_New)) {
			guoQiTime = ES2.Load<long>(guoQiKey_New);
		} else if (ES2.Exists ("ShengMingShuGuoQiTime_Key")) {
			guoQiTime = ES2.Load<long>("ShengMingShuGuoQiTime_Key");

			//转存，删除
			ES2.Save<long> (guoQiTime, guoQiKey_New);
			ES2.Delete ("ShengMingShuGuoQiTime_Key");
		} else {
			guoQiTime = 1518322852524;
		}
	}


	public void ChongZhi(){
		//重置（只重置激活状态）
		isJiHuoKey_New = JiaMi.Encrypt_New ("ShengMingShuJiHuo_Key", shuMiMa);
		isJiHuo = false;
		ES2.Save<bool> (isJiHuo, isJiHuoKey_New);
	}

	//资源打开界面CD减半
	private float ziYuanCD;
	public float ZiYuanCD{
		get{ 
			// A time of -1 counts as inactive. Active with a time available gives 0.5; every other
			// case gives 1.
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo == true) {
					ziYuanCD = 0.5f;
				} else {
					ziYuanCD = 1f;
				}
			} else {
				ziYuanCD = 1f;
			}
			return ziYuanCD;
		}
	}

	//开启元素宝箱概率X3
	private int baoXiangShu;
	public int BaoXiangShu{
		get{ 
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo == true) {
					baoXiangShu = 3;
				} else {
					baoXiangShu = 0;
				}
			} else {
				baoXiangShu = 0;
			}
			return baoXiangShu;
		}
	}

	//药剂上限+25
	private const int yaoShiMaxUP = 25;
	public int YaoShiMaxUP{
		get{
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo) {
					return yaoShiMaxUP;
				} else {
					return 0;
				}
			} else {
				return 0;
			}
		}
	}

	//思聊上限+99
	private const int siLiaoMaxUP = 99;
	public int SiLiaoMaxUP{
		get{
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo) {
					return siLiaoMaxUP;
				} else {
					return 0;
				}
			} else {
				return 0;
			}
		}
	}

	//冲物草丛刷新X2
	private const int chongWuCaoCong = 2;
	public int ChongWuCaoCong{
		get{
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo) {
					return chongWuCaoCong;
				} else {
					return 0;
				}
			} else {
				return 0;
			}
		}
	}


	//爪牙抓捕能力X1.3
	private const float zhuaBuNengLi = 1.3f;
	public float ZhuaBuNengLi{
		get{
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo) {
					return zhuaBuNengLi;
				} else {
					return 1f;
				}
			} else {
				return 1f;
			}
		}
	}

	//抽卡广告数量+30
	private const int guangGaoMax = 30;
	public int GuangGaoMax{
		get{ 
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo) {
					return guangGaoMax;
				} else {
					return 0;
				}
			} else {
				return 0;
			}
		}
	}

	//装备可继成所有特效概率提升为15％
	private const float jiChengLv = 0.15f;
	public float JiChengLv{
		get{
			if (TimeGetter.Instance.Time != -1) {
				if (isJiHuo) {
					return jiChengLv;
				} else {
					// The rate without the bonus is 0.1, so activation raises it to 0.15.
					return 0f + 0.1f;
				}
			} else {
				return 0f + 0.1f;
			}
		}
	}


	public void SetZiDongShua(){
		isZiDongKey_New = JiaMi.Encrypt_New ("IsZiDongShua_Key", shuMiMa);
		if (isZiDongShua == true) {
			isZiDongShua = false;
		} else {
			isZiDongShua = true;
		}
		ES2.Save<bool> (isZiDongShua, isZiDongKey_New);
	}


	public void JiHuoShengMingShu(){
		isJiHuoKey_New = JiaMi.Encrypt_New ("ShengMingShuJiHuo_Key", shuMiMa);
		guoQiKey_New = JiaMi.Encrypt_New ("ShengMingShuGuoQiTime_Key", shuMiMa);
		isJiHuo = true;
		ES2.Save<bool> (isJiHuo, isJiHuoKey_New);
		// 1000L makes the product long: 1000*3600*24*30 = 2,592,000,000 ms, above int's maximum of
		// 2,147,483,647. The 30 days always count from now, not from an earlier expiry.
		guoQiTime = TimeGetter.Instance.Time + (1000L * 3600 * 24 * 30);		//增加30天
		ES2.Save<long> (guoQiTime, guoQiKey_New);
	}

	//　续命
	public bool ShengMingShuXuMing(int day){
		isJiHuoKey_New = JiaMi.Encrypt_New ("ShengMingShuJiHuo_Key", shuMiMa);
		guoQiKey_New = JiaMi.Encrypt_New ("ShengMingShuGuoQiTime_Key", shuMiMa);
		// Casting before multiplying keeps the product in long, so 7 days gives 604,800,000 ms.
		// Returns true when an active expiry was extended, and false when the flag was newly set
		// with the expiry counted from now.
		long time = (long)day * 86400000; 
		//是否激活
		if (isJiHuo == true) {
			guoQiTime += time;
			ES2.Save<long> (guoQiTime, guoQiKey_New);
			return true;
		} else {
			//激活
			isJiHuo = true;
			ES2.Save<bool> (isJiHuo, isJiHuoKey_New);
			guoQiTime = TimeGetter.Instance.Time + time;
			ES2.Save<long> (guoQiTime, guoQiKey_New);
			return false;
		}
	}
	//是否过期
	public bool IsGuoQi(){
		isJiHuoKey_New = JiaMi.Encrypt_New ("ShengMingShuJiHuo_Key", shuMiMa);
		// Only the flag changes; guoQiTime keeps the old expiry. With expiry 1,000 and current
		// time 1,001, this saves false and returns true.
		if (TimeGetter.Instance.Time > guoQiTime) {
			isJiHuo = false;
			ES2.Save<bool> (isJiHuo, isJiHuoKey_New);
			return true;
		} else {
			return false;
		}
	}




	private ShengMingShuDate() {
	}

	private static ShengMingShuDate _instance;

	/// <summary>
	/// Creates the single object on first call; the private constructor stops other code from
	/// making more.
	/// </summary>
	public static ShengMingShuDate GetIntance() {
		if (_instance == null) {
			_instance = new ShengMingShuDate(); 
		}
		return _instance;
	}
}
