/*
 * Models one pet as a Unity component. Designer-set base values come from serialized fields.
 * Per-player progress (level, 进阶 count, evolution stage and carried flag) is stored through ES2
 * under keys encrypted from the player key plus the pet's first name. Load must run before the
 * getters mean anything: it reads that progress, moving any plain-named saved values to the
 * encrypted keys, and registers the pet in ChongWuPool's owned, catchable and carried lists.
 * LevelUp, JinJieUp and JinHuaUp each check a limit and the player's resources in PlayerDataModel,
 * change one counter, save it and then call GetZhanDouLi. Most bonus getters multiply a base value
 * by (jinHua + 1), and costs scale with level or stage.
 */
using DG.Tweening;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Advertisements; 

/// <summary>
/// 宠物类
/// 保存的时候需要保存等级
/// 等级的提升减去对应的资源量，并保存对应的数据
/// 
/// </summary>
public class ChongWuClass : MonoBehaviour {


    //-----一般情况下，不发生变化的数据

    [SerializeField]
    protected string[] chongWuname;                                  //  宠物的名字，数组表示
    [SerializeField]
    protected string chongWuHuaShi;                                  //  宠物的图鉴
    [SerializeField]
    protected bool isKeZhuaBool;                                     //  宠物是否可抓捕，如果不可，说明该宠物只能通过合成获得
    [SerializeField]
    protected bool isHeChengBool;                                    //  宠物是否是高级结合的，如果是，不会显示在进化灵界面，而只会显示在合成界面
    [SerializeField]
    protected XiYouDu xiYouDu;                                       //  宠物的稀有度

    //保存的宠物的等级
    protected string chongWuKey_Level_New;                           //  宠物等级
    /// <summary>
    /// These four fields hold the ES2 keys last built for each saved value. Every method that saves
    /// or deletes rebuilds its key just before use, so no call order between them is needed.
    /// </summary>
    protected string chongWuKey_JinJie_New;                          //  宠物进阶数
    protected string chongWuKey_JinHua_New;                          //  宠物进化数
    protected string chongWuKey_XieDai_New;                          //  宠物是否携带

    /// <summary>
    /// Second argument to JiaMi.Encrypt_New for every progress key. Changing it makes saved
    /// progress unreachable under the new keys, so Load would fall back to the plain keys or to
    /// defaults.
    /// </summary>
    private const string chongWuIV = "CWMIMA@9";

    //-----可能会发生变化的数据

    //等级
    protected int level;                                          //  宠物的等级
    /// <summary>
    /// Level cap for one evolution stage; LevelMax multiplies it by the number of stages reached.
    /// </summary>
    [SerializeField]
    private int levelMax;                                           //  宠物的等级最大值，基础的宠物最大值
    /// <summary>
    /// Base costs at level 1 or stage 0; the Need* getters scale them by the current level or
    /// stage.
    /// </summary>
    [SerializeField]
    protected long needEXP;                                          //  宠物升级,需要的经验
    [SerializeField]
    protected long needMuCai;                                        //  宠物升级，需要的资源1
    [SerializeField]
    protected long needKuangShi;                                     //  宠物升级,需要的资源2
    [SerializeField]
    protected int needSiLiao;                                        //  宠物进化，需要的数量1
    [SerializeField]
    protected int needZuanShi;                                       //  宠物进化,需要的数量2

    //进阶
    protected int jinJie;                                            //  宠物的进阶数，随着时间的增长，在类里面增加进阶的判断条件，有了就提升相应的数据

    //进化-仅对高级宠物而言
    protected int jinHua;                                            //  宠物的进化数，表示宠物当前所在的阶段 0是1阶，1是2阶，2是3阶。当前只是3阶

    //携带
    protected int xieDai;                                            //  宠物是否携带，1表示携带，0表示未携带


    //一次增加或者减少的数据
    [SerializeField]
    protected int hp;                                                //  宠物的hp，宠物的血量
    [SerializeField]
    protected ShuXing shuXing;                                       //  宠物的属性
    [SerializeField]
    protected Sprite shuXingSprite;                                  //  宠物的属性图片

    /// <summary>
    /// Base bonus that DamageUp multiplies by level, jinJie and stage. In ChongWuClass_GaoJi, Load
    /// replaces this serialized value with a saved total or 0.
    /// </summary>
    [SerializeField]
    protected long damegeUp;                                         //  + 宠物的伤害加成,他随着等级的增加而增加
    [SerializeField]
    protected long hPUp;                                             //  + 宠物的HP加成,他随着等级增加而增加
    [SerializeField]
    protected float speedUp;                                         //  + 宠物的移动速度
    [SerializeField]
    protected float spellSpeedUp;                                    //  + 宠物的技能设计速度
    [SerializeField]
    protected float duoBiUp;                                         //  + 宠物的闪避率
    [SerializeField]
    protected float spellDuoBiUp;                                    //  + 宠物的技能闪避率
    [SerializeField]
    protected float baoJiUp;                                         //  + 宠物的暴击率
    [SerializeField]
    protected float bossSpeedDown;                                   //  - 宠物对boss攻击的移动速度
    [SerializeField]
    protected float bossSpellSpeedDown;                              //  - 宠物对boss攻击的技能设计速度
    [SerializeField]
    protected float bossDuoBiDown;                                   //  - 宠物对boss攻击的闪避降低
    [SerializeField]
    protected float bossSpellDuoBiDown;                              //  - 宠物对boss攻击的技能闪避降低
    internal int xYD;                                                //  宠物对魔塔界面的概率掉落，0:普通，1:稀有，2:史诗，3:传说
    [SerializeField]
    protected float bossDiaoLuoUp;                                   //  对boss的掉落增加


    #region "宠物基本属性"

    //访问的名字
    public string[] ChongWuName {
        get { return chongWuname; }
    }

    /// <summary>
    /// Each element of chongWuname is the name at one evolution stage, indexed by jinHua. JinHuaUp
    /// stops at the last index, so the array length is the stage count. Element 0 also builds every
    /// save key, so the array needs at least one entry.
    /// </summary>
    public string CWName {
        get { return chongWuname[jinHua];}
    }

    public string ChongWuHuaShi {
        get { return chongWuHuaShi; }
    }
    //访问是否可抓捕的属性
    public bool IsKeZhuaBool {
        get { return isKeZhuaBool; }
    }

    //访问是否是高级合成的属性
    public bool IsHeChengBool {
        get { return isHeChengBool; }
    }

    public XiYouDu XiYouDu {
        get { return xiYouDu; }
    }
    //稀有度string
    public string XiYouDu_String {
        get { return XiYouDuString(); }
    }
    //工厂方法
    protected string XiYouDuString() {
        // Unmatched values fall back to the common label, so XiYouDu_String always returns one of
        // the four labels.
        switch (xiYouDu) {
            case XiYouDu.PuTong:
                return "普通";
            case XiYouDu.XiYou:
                return "稀有";
            case XiYouDu.ShiShi:
                return "史诗";
            case XiYouDu.ChuanShuo:
                return "传说";
            default:
                return "普通";
        }
    }
    #endregion

    #region "宠物进化或者等级提升需要资源的变化文本属性"
    public int Level {
        get { return level; }
    }

    /// <summary>
    /// 宠物的最大等级,该宠物，以及该宠物的所有进化的最大值
    /// </summary>
    /// <value>The level max.</value>
    public int LevelMax {
        // Example: levelMax 20 at jinHua 1 gives 40, so each evolution raises the cap by another
        // levelMax.
        get { return levelMax * (jinHua + 1); }
    }

    public long NeedEXP {
        // Cost grows with the square of the current level: needEXP 10 at level 3 gives 90.
        get { return needEXP * level * level; }
    }

    public long NeedMuCai {
        // Linear in level: needMuCai 50 at level 3 gives 150.
        get { return needMuCai * level; }
    }

    public long NeedKuangShi {
        get { return needKuangShi * level; }
    }

    public int NeedSiLiao {
        // Scales with the stage being left: needSiLiao 5 costs 5 at jinHua 0 and 10 at jinHua 1.
        get { return needSiLiao * (jinHua + 1); }
    }

    public int NeedZuanShi {
        get { return needZuanShi * (jinHua + 1); }
    }
    #endregion

    #region "访问进阶、进化、和携带属性"

    public int JinJie {
        get { return jinJie; }
    }

    public int JinHua {
        get { return jinHua; }
    }

    public int XieDai {
        get { return xieDai; }
    }

    /// <summary>
    /// 是否满级，用于判断是否显示在合成界面,但是必须满足携带的条件，否则不显示在合成界面
    /// </summary>
    /// <returns><c>true</c>, if be he cheng was ised, <c>false</c> otherwise.</returns>
    public bool IsBeiHeCheng() {
        // True only at the last evolution stage and exactly at that stage's cap; ChongWuIcon shows
        // such a pet as 满级.
        if (jinHua == ChongWuName.Length - 1 && level == LevelMax) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 携带宠物，每一只宠物都有一个属性，是否携带的属性
    /// </summary>
    public void XieDaiChongWu() {
        // The key is built the same way Load builds it, so the saved flag is read back on the next
        // Load.
        chongWuKey_XieDai_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);
        xieDai = 1;
        ES2.Save(xieDai, chongWuKey_XieDai_New);
        //携带宠物之后，把宠物添加到携带列表中
        ChongWuPool.Instens.AddXieDaiChongWu(this);
    }

    /// <summary>
    /// 取消携带，但是不会取消存储，只是这次携带没有携带该宠物
    /// </summary>
    public void QuXiaoXieDai() {
        // Only the saved flag changes here and ChongWuPool is not touched; BuXieDai adds the pool
        // call.
        chongWuKey_XieDai_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);
        xieDai = 0;
        ES2.Save(xieDai, chongWuKey_XieDai_New);
    }

    /// <summary>
    /// 不携带宠物，在宠物界面里，如果当前是携带的宠物，携带按钮关闭，则显示不携带出战，如果该宠物是当前携带的宠物，那么就显示不携带
    /// </summary>
    public void BuXieDai() {
        // Saves the flag first, then calls ChongWuPool.QuXiaoXieDaiChongWu.
        QuXiaoXieDai();
        ChongWuPool.Instens.QuXiaoXieDaiChongWu();
    }
    #endregion

    #region "宠物属性访问器"

    /// <summary>
    /// 宠物的静灵图
    /// </summary>
    /// <value>The jing ling tu.</value>
    public Sprite JingLingTu {
        // The path is ChongWuSprites/ plus the object name without its first eight characters, an
        // underscore and the stage as two digits, so stage 1 ends in _01. A name shorter than
        // eight characters makes Substring throw, and a missing asset yields null.
        get { return Resources.Load<Sprite>("ChongWuSprites/" + gameObject.name.Substring(8) + "_" + jinHua.ToString("00")); }
    }

    /// <summary>
    /// 宠物的头像
    /// </summary>
    /// <value>The tou xiang.</value>
    public Sprite TouXiang {
        // Uses the same path scheme as JingLingTu with a TX_ prefix, so a portrait must exist for
        // every stage.
        get { return Resources.Load<Sprite>("ChongWuSprites/TX_" + gameObject.name.Substring(8) + "_" + jinHua.ToString("00")); }
    }

    /// <summary>
    /// 宠物的Hp
    /// </summary>
    /// <value>The hp.</value>
    public int Hp {
        get { return hp; }
    }
    #endregion

    #region "宠物的属性"

    /// <summary>
    /// 宠物的属性，枚举
    /// </summary>
    /// <value>The name of the shu xing.</value>
    public ShuXing ShuXing {
        get { return shuXing; }
    }

    /// <summary>
    /// 宠物的属性，字符串
    /// </summary>
    /// <value>The shu xing_ string.</value>
    public string ShuXing_String {
        get { return ShuXingString(); }
    }

    /// <summary>
    /// 宠物的属性图片
    /// </summary>
    /// <value>The shu xing sprite.</value>
    public Sprite ShuXingSprite {
        get { return shuXingSprite; }
    }


    /// <summary>
    /// 宠物属性的工厂方法
    /// </summary>
    /// <returns>The xing.</returns>
    protected string ShuXingString() {
        switch (shuXing) {
            case ShuXing.Wu:
                return "无";
            case ShuXing.Feng:
                return "风";
            case ShuXing.Huo:
                return "火";
            case ShuXing.Shui:
                return "水";
            case ShuXing.Di:
                return "地";
            case ShuXing.Guang:
                return "光";
            case ShuXing.An:
                return "暗";
            default:
                return "无";
        }
    }
    #endregion

    #region "宠物的进化等级和进阶所加成值的访问器"

    /// <summary>
    /// 宠物伤害的增加值，随着等级、进化的提升在提升
    /// </summary>
    /// <value>The damege up.</value>
    public long DamageUp {
        // Stays zero until the pet has at least one 进阶, because jinJie is a factor. Example:
        // damegeUp 5, level 10, jinJie 2, jinHua 0 gives 100.
        get { return damegeUp * level * jinJie * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物的伤害加成，基础的数据
    /// </summary>
    /// <value>The damege up ji chu.</value>
    public long DamageUpJiChu {
        get { return damegeUp; }
    }

    /// <summary>
    /// 宠物Hp的增加值，随着等级和进化的提升而提升
    /// </summary>
    /// <value>The H p up.</value>
    public long HPUp {
        // Same product as DamageUp, with hPUp as the base.
        get { return hPUp * level * jinJie * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物HP伤害的加成，基础数据
    /// </summary>
    /// <value>The H p up ji chu.</value>
    public long HPUpJiChu {
        get { return hPUp; }
    }

    /// <summary>
    /// 宠物的移动速度增加值
    /// </summary>
    /// <value>The speed up.</value>
    public float SpeedUp {
        // Only the stage scales this and the following rate bonuses; level and jinJie do not.
        // Example: speedUp 0.1 at jinHua 2 gives 0.3.
        get { return speedUp * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物的技能释放速度增加值
    /// </summary>
    /// <value>The spell speed up.</value>
    public float SpellSpeedUp {
        get { return spellSpeedUp * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物的闪避率增加值
    /// </summary>
    /// <value>The duo bi up.</value>
    public float DuoBiUp {
        get { return duoBiUp * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物的技能闪避率增加值
    /// </summary>
    /// <value>The spell duo bi up.</value>
    public float SpellDuoBiUp {
        get { return spellDuoBiUp * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物的暴击率
    /// </summary>
    /// <value>The bao ji up.</value>
    public float BaoJiUp {
        get { return baoJiUp * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物对boss的移动速度减少值
    /// </summary>
    /// <value>The boss speed down.</value>
    public float BossSpeedDown {
        get { return bossSpeedDown * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物对boss的技能速度减少值
    /// </summary>
    /// <value>The boss spell speed down.</value>
    public float BossSpellSpeedDown {
        get { return bossSpellSpeedDown * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物对boss的闪避率降低值
    /// </summary>
    /// <value>The boss duo bi down.</value>
    public float BossDuoBiDown {
        get { return bossDuoBiDown * (jinHua + 1); }
    }

    /// <summary>
    /// 宠物的技能对boss的闪避率降低值
    /// </summary>
    /// <value>The boss spell duo bi down.</value>
    public float BossSpellDuoBiDown {
        get { return bossSpellDuoBiDown * (jinHua + 1); }
    }

    /// <summary>
    /// 对boss掉落的提升
    /// </summary>
    /// <value>The boss diao luo up.</value>
    public float BossDiaoLuoUp {
        get { return bossDiaoLuoUp * (jinHua + 1); }
    }

    #endregion

    #region "宠物升级和进阶"
    /// <summary>
    /// 等级提升
    /// </summary>
    /// <returns><c>true</c>, if up was leveled, <c>false</c> otherwise.</returns>
    public bool LevelUp() {
        // All four conditions must hold. The same insufficient-resources message appears when the
        // level is already at the cap.
        if (level < LevelMax && PlayerDataModel.GetInstance().EXP >= NeedEXP && PlayerDataModel.GetInstance().MuCaiShuLiang >= NeedMuCai && PlayerDataModel.GetInstance().KuangShiShuLiang >= NeedKuangShi) {
            //获取新的保存Key
            chongWuKey_Level_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_LevelKey", chongWuIV);
            // Costs are removed before level++, so the player pays the price of the current level:
            // at level 3 with needMuCai 50 it removes 150, then moves to level 4.
            PlayerDataModel.GetInstance().RemoveJingYan(NeedEXP);
            PlayerDataModel.GetInstance().RemoveMuCai(NeedMuCai);
            PlayerDataModel.GetInstance().RemoveKuangShi(NeedKuangShi);
            level++;
            ES2.Save(level, chongWuKey_Level_New);
            XuanZeGuanKa.Instens.SetTiShi("宠物等级提升", 0);
            // GetZhanDouLi follows each saved change, here and in JinJieUp and JinHuaUp.
            PlayerDataModel.GetInstance().GetZhanDouLi();
            return true;
        }
        XuanZeGuanKa.Instens.SetTiShi_01("资源不足！", 0);
        return false;

    }

    /// <summary>
    /// 宠物进阶
    /// </summary>
    public void JinJieUp() {
        // 进阶 is capped at 10, and each call adds one without any resource cost. The step from 0 to
        // 1 marks the pet as owned in Load's rules. Later steps show a message after 2 seconds;
        // Invoke finds JinJieTiShi by its name string, so that name must not change.
        if (jinJie < 10) {
            chongWuKey_JinJie_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinJieKey", chongWuIV);
            jinJie++;
            ES2.Save(jinJie, chongWuKey_JinJie_New);
            PlayerDataModel.GetInstance().GetZhanDouLi();
            if (jinJie > 1) {
                Invoke("JinJieTiShi", 2f);
            }
            // At 10 the pet leaves the catchable pool, matching Load's rule of adding it only
            // while jinJie < 10.
            if (jinJie == 10) {
                YiChuKeZhuaChongWu();
            }
        }
        // The branch above never raises jinJie past 10, so only a value already above 10 reaches
        // this and loads the Level_ZuoBi scene.
        if (jinJie > 10) {
            SceneManager.LoadScene("Level_ZuoBi");
        }

    }

    /// <summary>
    /// 进阶提示
    /// </summary>
    private void JinJieTiShi() {
        XuanZeGuanKa.Instens.SetTiShi("宠物巢穴中已存在该宠物,该宠物进阶提升+1", 0.3f);
    }

    /// <summary>
    /// 宠物进化
    /// </summary>
    /// <returns><c>true</c>, if up was jined, <c>false</c> otherwise.</returns>
    public bool JinHuaUp() {
        // Evolution stops at the last name in chongWuname. Costs are read at the stage being left,
        // before jinHua++.
        if (jinHua < ChongWuName.Length - 1 && PlayerDataModel.GetInstance().ChongWuSiLiao >= NeedSiLiao && PlayerDataModel.GetInstance().BaoShi >= NeedZuanShi) {
            chongWuKey_JinHua_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinHuaKey", chongWuIV);
            PlayerDataModel.GetInstance().RemoveSiLiao(NeedSiLiao);
            PlayerDataModel.GetInstance().RemoveZuanShi(NeedZuanShi);
            jinHua++;
            ES2.Save(jinHua, chongWuKey_JinHua_New);
            XuanZeGuanKa.Instens.SetTiShi("宠物进化成功", 0);
            PlayerDataModel.GetInstance().GetZhanDouLi();
            return true;
        }
        XuanZeGuanKa.Instens.SetTiShi_01("资源不足！", 0);
        return false;
    }
    #endregion

    #region "读取存储相关信息"


    /// <summary>
    /// 从这里加载和存储该宠物的相关信息，进阶，进化，等级，携带等信息
    /// </summary>
    public virtual void Load() {
        //加载等级
        chongWuKey_Level_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_LevelKey", chongWuIV);
        // Each of the four values is read the same way. The encrypted key is tried first.
        // Otherwise a plain key (first name plus suffix) is read, saved under the encrypted key
        // and deleted. Otherwise a default is used, so a new pet starts at level 1, jinJie 0,
        // stage 0, not carried.
        if (ES2.Exists(chongWuKey_Level_New)) {
            level = ES2.Load<int>(chongWuKey_Level_New);
        } else if (ES2.Exists(chongWuname[0] + "_LevelKey")) {
            level = ES2.Load<int>(chongWuname[0] + "_LevelKey");
            ES2.Save(level, chongWuKey_Level_New);
            ES2.Delete(chongWuname[0] + "_LevelKey");

        } else {
            level = 1;
        }

        chongWuKey_JinJie_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinJieKey", chongWuIV);
        if (ES2.Exists(chongWuKey_JinJie_New)) {
            jinJie = ES2.Load<int>(chongWuKey_JinJie_New);
        } else if (ES2.Exists(chongWuname[0] + "_JinJieKey")) {
            jinJie = ES2.Load<int>(chongWuname[0] + "_JinJieKey");
            ES2.Save(jinJie, chongWuKey_JinJie_New);
            ES2.Delete(chongWuname[0] + "_JinJieKey");

        } else {
            jinJie = 0;
        }

        chongWuKey_JinHua_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinHuaKey", chongWuIV);
        if (ES2.Exists(chongWuKey_JinHua_New)) {
            jinHua = ES2.Load<int>(chongWuKey_JinHua_New);
        } else if (ES2.Exists(chongWuname[0] + "_JinHuaKey")) {
            jinHua = ES2.Load<int>(chongWuname[0] + "_JinHuaKey");
            ES2.Save(jinHua, chongWuKey_JinHua_New);
            ES2.Delete(chongWuname[0] + "_JinHuaKey");

        } else {
            jinHua = 0;
        }

        chongWuKey_XieDai_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);
        if (ES2.Exists(chongWuKey_XieDai_New)) {
            xieDai = ES2.Load<int>(chongWuKey_XieDai_New);
        } else if (ES2.Exists(chongWuname[0] + "_XieDaiKey")) {
            xieDai = ES2.Load<int>(chongWuname[0] + "_XieDaiKey");
            ES2.Save(xieDai, chongWuKey_XieDai_New);
            ES2.Delete(chongWuname[0] + "_XieDaiKey");
        } else {
            xieDai = 0;
        }

        //如果宠物被抓到，就添加到已抓宠物中
        if (jinJie > 0) {
            // Pool registration runs after all values are loaded because it depends on jinJie and
            // xieDai. A catchable pet with jinJie 0 is catchable but not owned; at 10 it is owned
            // but no longer catchable.
            ChongWuPool.Instens.AddYiYouChongWu(this);
        }
        //如果宠物的进阶小于10且可抓捕，就添加到列表中
        if (jinJie < 10 && isKeZhuaBool) {
            ChongWuPool.Instens.AddKeZhuaChongWu(this);
        }
        //如果宠物携带，就添加到携带中
        if (xieDai == 1) {
            // Only the value 1 counts as carried; QuXiaoXieDai stores 0.
            ChongWuPool.Instens.AddXieDaiChongWu(this);
        }
    }

    /// <summary>
    /// 清档，如果是可抓捕的，就把该宠物从可抓捕的宠物池里移除
    /// </summary>
    public void DeleteSave() {
        //设置所有的属性到最新
        level = 0;
        // level is set to 0 here, but a following Load finds no saved key and sets it back to 1,
        // as ChongWuClass_GaoJi relies on.
        jinJie = 0;
        jinHua = 0;
        xieDai = 0;

        chongWuKey_Level_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_LevelKey", chongWuIV);
        chongWuKey_JinHua_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinHuaKey", chongWuIV);
        chongWuKey_JinJie_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_JinJieKey", chongWuIV);
        chongWuKey_XieDai_New = JiaMi.Encrypt_New(PlayerData.GetInstance().PlayerKey + chongWuname[0] + "_XieDaiKey", chongWuIV);

        //清除的时候，把可以抓捕的移除掉
        if (isKeZhuaBool && jinJie < 10) {
            // jinJie was zeroed above, so this runs for every catchable pet. A later Load adds it
            // back.
            ChongWuPool.Instens.RemoveKeZhuaChongWu(this);
        }
        //删除已有的属性
        ES2.Delete(chongWuKey_Level_New);
        ES2.Delete(chongWuKey_JinJie_New);
        ES2.Delete(chongWuKey_JinHua_New);
        ES2.Delete(chongWuKey_XieDai_New);
    }

    /// <summary>
    /// 以前可以抓捕的宠物，现在已经不能抓捕了，移除之
    /// </summary>
    private void YiChuKeZhuaChongWu() {
        // Called from JinJieUp when jinJie reaches 10.
        ChongWuPool.Instens.RemoveKeZhuaChongWu(this);
    }

    #endregion

}
