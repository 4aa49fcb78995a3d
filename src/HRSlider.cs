/*
 * Moves a pointer back and forth on a bar from 0 to 1 each frame while ZhiZhenMove is true, and
 * answers whether the pointer lies in the hot zone or in its middle half. HRController sets the
 * speed and the zone, but its Init does not reset position or direction, so a new round continues
 * from where the pointer stopped.
 */
using UnityEngine;

/// <summary>
/// 抓捕条：指针在0到1之间来回移动，条上有一个热区
/// </summary>
public class HRSlider : MonoBehaviour {

    private bool zhiZhenMove;                                    //  指针是否移动
    private float zhiZhen;                                       //  指针的位置，0～1
    private float speed;                                         //  指针的速度
    private int fangXiang = 1;                                   //  指针的方向
    private float reQuKaiShi;                                    //  热区的开始
    private float reQuKuanDu;                                    //  热区的宽度

    public bool ZhiZhenMove {
        get { return zhiZhenMove; }
        set { zhiZhenMove = value; }
    }

    public float Speed {
        set { speed = value; }
    }

    //设置热区
    public void SetReQu(float kaiShi, float kuanDu) {
        reQuKaiShi = kaiShi;
        reQuKuanDu = kuanDu;
    }

    /// <summary>
    /// 指针是否在热区
    /// </summary>
    public bool IsZaiReQu() {
        return zhiZhen >= reQuKaiShi && zhiZhen <= reQuKaiShi + reQuKuanDu;
    }

    /// <summary>
    /// 指针是否在热区中间的一半
    /// </summary>
    public bool IsZaiZhongJian() {
        // A start of 0.2 and a width of 0.4 give a zone from 0.2 to 0.6 and a middle from 0.3 to
        // 0.5, with both ends included.
        return zhiZhen >= reQuKaiShi + reQuKuanDu / 4 && zhiZhen <= reQuKaiShi + reQuKuanDu * 3 / 4;
    }

    void Update () {
        if (!zhiZhenMove) {
            return;
        }
        zhiZhen += fangXiang * speed * Time.deltaTime;
        //到头就折返
        if (zhiZhen >= 1) {
            // Clamping keeps a large frame step from carrying the pointer past an end.
            zhiZhen = 1;
            fangXiang = -1;
        } else if (zhiZhen <= 0) {
            zhiZhen = 0;
            fangXiang = 1;
        }
    }
}
