/*
 * Counts ad views per period against a cap and saves the count and the next reset time in
 * ObscuredPrefs. The lazily created singleton runs Load once, which reads both values and resets
 * the count if the reset time has passed. AddCiShu only checks for a reset when the cap has
 * already been hit, so a new period is noticed then or on the next load.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// 广告次数
/// </summary>
public class GuangGaoCiShu
{
    private ObscuredInt guangGaoCiShu;
    private const int guangGaoShangXian = 20;

    //计时
    private long dangQianTime;

    //重置时间
    private long chongZhiTime;

    private static GuangGaoCiShu _instance;

    private GuangGaoCiShu()
    {
        Load();
    }
    /// <summary>
    /// 获取广告上线
    /// </summary>
    /// <returns></returns>
    public int GetGuangGaoShangXian()
    {
        // The cap is the constant 20 plus GuangGaoMax from the ShengMingShuDate singleton, so it
        // can change while the game runs.
        return guangGaoShangXian + ShengMingShuDate.GetIntance().GuangGaoMax;
    }
    /// <summary>
    /// 获取广告次数
    /// </summary>
    /// <returns></returns>
    public int GetGuangGaoCiShu()
    {
        return guangGaoCiShu;
    }
    /// <summary>
    /// 增加广告次数
    /// </summary>
    /// <returns>true为成功：false为次数达到上限，</returns>
    public bool AddCiShu()
    {
        // A reset done here still returns false for this call, and the next call can then count.
        if (guangGaoCiShu >= GetGuangGaoShangXian())
        {
            //更新时间
            PanDuanChongZhi();
            return false;
        }
        guangGaoCiShu++;
        //保存信息
        ObscuredPrefs.SetInt("GuanGaoCiShu_Key", guangGaoCiShu);
        return true;
    }
    /// <summary>
    /// 获取剩余次数
    /// </summary>
    /// <returns></returns>
    public int GetGuangGaoShengYu()
    {
        return GetGuangGaoShangXian() - GetGuangGaoCiShu();
    }
    public void Load()
    {
        // When Time is -1, the count is set to the cap, so the remaining count is 0 and nothing is
        // read from storage. chongZhiTime stays 0, and -1 >= 0 is false, so no reset happens.
        if (TimeGetter.Instance.Time == -1)
        {
            guangGaoCiShu = GetGuangGaoShangXian();
            return;
        }
        guangGaoCiShu = ObscuredPrefs.GetInt("GuanGaoCiShu_Key", 0);
        chongZhiTime = ObscuredPrefs.GetLong("ChongZhiGuangGaoCiShu_Key_new_1", 0);
        //判断重置
        PanDuanChongZhi();
        Debug.Log("广告次数重制时间:" + chongZhiTime);
    }

    private void PanDuanChongZhi()
    {
        // A stored reset time of 0, the default, starts a reset as soon as Time is 0 or more.
        if (TimeGetter.Instance.Time >= chongZhiTime)
        {
            ChongZhiCiShu();
        }
    }
    /// <summary>
    /// 重置次数
    /// </summary>
    private void ChongZhiCiShu()
    {
        guangGaoCiShu = 0;
        ObscuredPrefs.SetInt("GuanGaoCiShu_Key", guangGaoCiShu);

        dangQianTime = TimeGetter.Instance.Time;

        //获取具体值
        int[] time = TimeGetter.Instance.ZhuanHuanTime(dangQianTime);
        // For example, time = [22, 30, 0] gives (2*3600 + 29*60 + 59)*1000 = 8,999,000, which is
        // added to the current Time.
        long timeS = ((24 - time[0]) * 3600 + (59 - time[1]) * 60 + (59 - time[2])) * 1000;
        //赋值
        chongZhiTime = dangQianTime + timeS;
        //保存
        ObscuredPrefs.SetLong("ChongZhiGuangGaoCiShu_Key_new_1", chongZhiTime);
    }

    public static GuangGaoCiShu GetIntance()
    {
        if (_instance == null)
        {
            _instance = new GuangGaoCiShu();
        }
        return _instance;
    }
}
