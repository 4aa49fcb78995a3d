/*
 * Extends the pet with merging. HeCheng raises this pet's 进阶 and adds a share of the listed
 * component pets' current damage and HP bonuses to its own base bonuses, then wipes and reloads
 * those components. The accumulated bonuses are saved through ES2 under their own keys. Load
 * restores them after the base progress and, when isHeChengBool is set, registers the pet in
 * ChongWuPool's merge list.
 */
using DG.Tweening;
using UnityEngine;


/// <summary>
/// 高级宠物类
/// 高级宠物是由低级宠物合成的，
/// </summary>
public class ChongWuClass_GaoJi : ChongWuClass
{

    //需要合成的基础宠物
    [SerializeField]
    private ChongWuClass[] needChongWu;                          //  高级宠物需要的宠物

    //高级宠物的合成需要的各种数据
    [SerializeField]
    private int heChengNeedZuanShi;                              //  合成高级宠物需要的钻石
    [SerializeField]
    private int heChengNeedJinHuaShi;                            //  进阶石

    /// <summary>
    /// Built only from the first name and miMa, without the player key that the base progress keys
    /// include.
    /// </summary>
    private string damegeUpKey_New;                             //  该宠物的伤害加成保存的Key
    private string hpUpKey_New;                                 //  该宠物的Hp加成保存的Key

    private const string miMa = "YHNTGBFV";                     //  密码

    protected long dUp;                                         //  伤害加成
    protected long hUp;                                         //  HP加成

    public ChongWuClass[] NeedChongWu {
        get { return needChongWu; }
    }

    public int HeChengNeedZuanShi {
        get { return heChengNeedZuanShi; }
    }

    public int HeChengNeedJinHuaShi {
        get { return heChengNeedJinHuaShi; }
    }

    #region "进化"
    //进化
    public override void Load() {
        //调用父级的Load，加载进阶，携带的操作
        base.Load();
        damegeUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_DamegeUpKey", miMa);
        hpUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_HpUpKey", miMa);
        //进化,加载该伤害的合成加成和Hp的合成加成
        if (ES2.Exists(damegeUpKey_New)) {
            // This replaces the serialized damegeUp and hPUp: with nothing saved they become 0, so
            // a merged pet's bonus comes only from HeCheng.
            damegeUp = ES2.Load<long>(damegeUpKey_New);
        } else {
            damegeUp = 0;
        }
        if (ES2.Exists(hpUpKey_New)) {
            hPUp = ES2.Load<long>(hpUpKey_New);
        } else {
            hPUp = 0;
        }
        //加载之后，看是否是可合成的，加至合成列表中
        if (isHeChengBool) {
            ChongWuPool.Instens.AddHeChengChongWu(this);
        }
    }

    /// <summary>
    /// 合成活动，进化的动作执行，
    /// 该方法在添加按钮如下
    /// gameObject.GetComponent Button >> onclick() >> na+ 该类 >> 执行下面的代码
    /// </summary>
    /// <param name="b">float,这个是用于加成比例的</param>
    public void HeCheng(float b) {
        damegeUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_DamegeUpKey", miMa);
        hpUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_HpUpKey", miMa);

        // JinJieUp runs before the sums. The sums must come before XiaoChuChongWu, because
        // DeleteSave zeroes each component's jinJie and therefore its DamageUp. Example:
        // components with DamageUp 100 and 60 and b 0.5 add 80; the long cast drops fractions.
        JinJieUp();                                              //进阶操作

        //计算进阶后的增益
        damegeUp += (long)(YongJiuDamage() * b);
        //然后保存
        ES2.Save(damegeUp, damegeUpKey_New);
        //计算进阶后的Hp
        hPUp += (long)(YongJiuHP() * b);
        //保存
        ES2.Save(hPUp, hpUpKey_New);

        //进阶结束,最后消除之前需要的宠物
        XiaoChuChongWu();
    }

    //计算进化的时候，伤害增加值
    private long YongJiuDamage() {
        // dUp is reset on each call and serves as the running total, as hUp does in YongJiuHP.
        dUp = 0;
        for (int a = 0; a < needChongWu.Length; a++) {
            dUp += needChongWu[a].DamageUp;
        }
        return dUp;
    }

    //计算进化的时候，HP增加值
    private long YongJiuHP() {
        hUp = 0;
        for (int a = 0; a < needChongWu.Length; a++) {
            hUp += needChongWu[a].HPUp;
        }
        return hUp;
    }

    /// <summary>
    /// 每一次消除，都重新加载
    /// </summary>
    private void XiaoChuChongWu() {
        for (int a = 0; a < needChongWu.Length; a++) {
            // Load after DeleteSave puts each component back at level 1 with no 进阶 and registers
            // it again with ChongWuPool, for example as catchable.
            needChongWu[a].DeleteSave();
            needChongWu[a].Load();
        }
    }


    #endregion
}
