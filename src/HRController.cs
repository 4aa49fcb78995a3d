/*
 * Scores the catch round. A hit in the slider's zone lowers the pet's remaining hp and draws a new
 * zone, each miss counts toward a limit, and a clock ends the round. SetChongWuHP_Max, SetSpeed
 * and SetHotRect only store values, so they must be called before Init, which copies them into a
 * round. Clicks and the clock both do nothing while the slider's pointer is stopped. Each outcome
 * is reported to chongWuManager.
 */
using UnityEngine;

/// <summary>
/// 抓捕小游戏：在热区里点击削减宠物的hp，热区中间伤害加倍，失误3次或者时间到结束
/// </summary>
public class HRController : MonoBehaviour {

    [SerializeField]
    private ChongWuManager chongWuManager;
    [SerializeField]
    private HRSlider hRSlider;
    [SerializeField]
    private float shiJian = 10f;                                 //  抓捕的时间
    [SerializeField]
    private int shiWuMax = 3;                                    //  最多失误的次数

    private int hp_Max;                                          //  宠物的hp
    private float hp;                                            //  宠物剩下的hp
    private float shengYuShiJian;                                //  剩下的时间
    private int shiWu;                                           //  失误的次数
    private float speedMin;
    private float speedMax;
    private float hotRectMin;
    private float hotRectMax;

    public void SetChongWuHP_Max(int h) {
        hp_Max = h;
    }

    public void SetSpeed(float min, float max) {
        speedMin = min;
        speedMax = max;
    }

    public void SetHotRect(float min, float max) {
        hotRectMin = min;
        hotRectMax = max;
    }

    public void Init() {
        hp = hp_Max;
        shengYuShiJian = shiJian;
        shiWu = 0;
        hRSlider.Speed = Random.Range(speedMin, speedMax);
        XinReQu();
    }

    //随机一个新的热区
    private void XinReQu() {
        float kuanDu = Random.Range(hotRectMin, hotRectMax);
        // The start is drawn from 0 to 1 minus the width so the zone always fits on the bar: a
        // width of 0.2 gives a start between 0 and 0.8.
        hRSlider.SetReQu(Random.Range(0f, 1f - kuanDu), kuanDu);
    }

    /// <summary>
    /// 点击抓捕按钮
    /// </summary>
    public void DianJi() {
        if (!hRSlider.ZhiZhenMove) {
            return;
        }
        // The middle test comes first because the middle half lies inside the zone. A miss keeps
        // the current zone.
        if (hRSlider.IsZaiZhongJian()) {
            chongWuManager.HenBang();
            hp -= 2 * ShengMingShuDate.GetIntance().ZhuaBuNengLi;
            XinReQu();
        } else if (hRSlider.IsZaiReQu()) {
            chongWuManager.HenHao();
            hp -= ShengMingShuDate.GetIntance().ZhuaBuNengLi;
            XinReQu();
        } else {
            chongWuManager.DiuShi();
            shiWu++;
            if (shiWu >= shiWuMax) {
                chongWuManager.TimeOver(0);
            }
        }
    }

    void Update () {
        if (!hRSlider.ZhiZhenMove) {
            return;
        }
        shengYuShiJian -= Time.deltaTime;
        if (shengYuShiJian <= 0) {
            chongWuManager.TimeOver(1);
        }
    }

    /// <summary>
    /// 成功率：宠物被削减的hp的百分比，0～100
    /// </summary>
    public int ChengGongLv() {
        if (hp_Max <= 0) {
            return 0;
        }
        // hp can fall below zero, so the share is clamped. For example, hp_Max 30 and hp 20 give
        // 10*100/30 = 33.3, which is truncated to 33.
        return (int)System.Math.Min(100, System.Math.Max(0, (hp_Max - hp) * 100 / hp_Max));
    }
}
