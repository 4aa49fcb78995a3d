/*
 * Keeps the player's resource counts in one lazily created instance, read from ObscuredPrefs once
 * in the constructor. Each Remove method subtracts its argument and writes the new value back
 * under the same key at once, so a negative argument adds. GetZhanDouLi reads the carried pet from
 * ChongWuPool, so ChongWuPool's Awake must have run first.
 */
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 玩家的资源数据，每一次变化都保存
/// </summary>
public class PlayerDataModel
{
    private long eXP;                                            //  经验
    private long muCaiShuLiang;                                  //  木材数量
    private long kuangShiShuLiang;                               //  矿石数量
    private int chongWuSiLiao;                                   //  宠物饲料
    private int baoShi;                                          //  宝石（钻石）
    private const int baoShi_Max = 99999;                        //  宝石上限
    private int chongWuShiBai;                                   //  抓捕宠物失败的次数
    private long zhanDouLi;                                      //  战斗力

    private static PlayerDataModel _instance;

    public long EXP {
        get { return eXP; }
    }

    public long MuCaiShuLiang {
        get { return muCaiShuLiang; }
    }

    public long KuangShiShuLiang {
        get { return kuangShiShuLiang; }
    }

    public int ChongWuSiLiao {
        get { return chongWuSiLiao; }
    }

    public int BaoShi {
        get { return baoShi; }
    }

    public int BaoShi_Max {
        get { return baoShi_Max; }
    }

    /// <summary>
    /// The constructor is private, so GetInstance is the only way in. Values are read only here, so
    /// prefs that other code changes later are not seen.
    /// </summary>
    private PlayerDataModel()
    {
        Load();
    }

    private void Load()
    {
        // Each key here must match the one its Remove method writes. A key that is missing gives
        // 0.
        eXP = ObscuredPrefs.GetLong("EXP_Key", 0);
        muCaiShuLiang = ObscuredPrefs.GetLong("MuCai_Key", 0);
        kuangShiShuLiang = ObscuredPrefs.GetLong("KuangShi_Key", 0);
        chongWuSiLiao = ObscuredPrefs.GetInt("SiLiao_Key", 0);
        baoShi = ObscuredPrefs.GetInt("BaoShi_Key", 0);
        chongWuShiBai = ObscuredPrefs.GetInt("ChongWuShiBai_Key", 0);
    }

    public void RemoveJingYan(long n)
    {
        eXP -= n;
        ObscuredPrefs.SetLong("EXP_Key", eXP);
    }

    public void RemoveMuCai(long n)
    {
        muCaiShuLiang -= n;
        ObscuredPrefs.SetLong("MuCai_Key", muCaiShuLiang);
    }

    public void RemoveKuangShi(long n)
    {
        kuangShiShuLiang -= n;
        ObscuredPrefs.SetLong("KuangShi_Key", kuangShiShuLiang);
    }

    public void RemoveSiLiao(int n)
    {
        chongWuSiLiao -= n;
        ObscuredPrefs.SetInt("SiLiao_Key", chongWuSiLiao);
    }

    //钻石就是宝石
    public void RemoveZuanShi(int n)
    {
        baoShi -= n;
        ObscuredPrefs.SetInt("BaoShi_Key", baoShi);
    }

    /// <summary>
    /// 抓捕宠物失败，记录次数
    /// </summary>
    public void AddChongWuShiBai()
    {
        chongWuShiBai++;
        ObscuredPrefs.SetInt("ChongWuShiBai_Key", chongWuShiBai);
    }

    /// <summary>
    /// 计算战斗力：携带宠物的伤害加成和HP加成
    /// </summary>
    public long GetZhanDouLi()
    {
        ChongWuClass c = ChongWuPool.Instens.XieDaiChongWu;
        // The result is the sum of the carried pet's DamageUp and HPUp, or 0 when nothing is
        // carried. The field is refreshed on each call.
        zhanDouLi = c == null ? 0 : c.DamageUp + c.HPUp;
        return zhanDouLi;
    }

    public static PlayerDataModel GetInstance()
    {
        // The instance is created on first use, so the first caller decides when the saved values
        // are read.
        if (_instance == null)
        {
            _instance = new PlayerDataModel();
        }
        return _instance;
    }
}
