/*
 * Holds every pet of the game in the serialized chongWus array and keeps runtime lists of owned,
 * catchable and mergeable pets, plus the one carried pet. Awake publishes the instance through
 * Instens so other code can reach it afterwards, and Start then asks each pet to load its save.
 * The list properties hand out the lists themselves, not copies, so callers see every later
 * change. DeleteSave empties the owned list and drops the carried pet but leaves the catchable and
 * mergeable lists as they are.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宠物池：游戏中全部的宠物，以及已有、可抓、可合成和携带的宠物
/// </summary>
public class ChongWuPool : MonoBehaviour {

    public static ChongWuPool Instens { get; private set; }

    [SerializeField]
    private ChongWuClass[] chongWus;                             //  游戏中全部的宠物

    private List<ChongWuClass> yiYouChongWu = new List<ChongWuClass>();       //  已有的宠物
    private List<ChongWuClass> keZhuaChongWu = new List<ChongWuClass>();      //  可抓的宠物
    private List<ChongWuClass> heChengChongWu = new List<ChongWuClass>();     //  可合成的宠物
    private ChongWuClass xieDaiChongWu;                                       //  携带的宠物，一次只携带一只

    public List<ChongWuClass> YiYouChongWu {
        get { return yiYouChongWu; }
    }

    public List<ChongWuClass> KeZhuaChongWu {
        get { return keZhuaChongWu; }
    }

    public List<ChongWuClass> HeChengChongWu {
        get { return heChengChongWu; }
    }

    public ChongWuClass XieDaiChongWu {
        get { return xieDaiChongWu; }
    }

    void Awake () {
        Instens = this;
    }

    //加载全部宠物的存档
    void Start () {
        for (int a = 0; a < chongWus.Length; a++) {
            chongWus[a].Load();
        }
    }

    public void AddYiYouChongWu(ChongWuClass c) {
        // Owned pets stay unique, but the catchable and mergeable lists below accept duplicates,
        // and Remove takes out only one occurrence.
        if (!yiYouChongWu.Contains(c)) {
            yiYouChongWu.Add(c);
        }
    }

    public void AddKeZhuaChongWu(ChongWuClass c) {
        keZhuaChongWu.Add(c);
    }

    public void RemoveKeZhuaChongWu(ChongWuClass c) {
        keZhuaChongWu.Remove(c);
    }

    public void AddHeChengChongWu(ChongWuClass c) {
        heChengChongWu.Add(c);
    }

    /// <summary>
    /// 携带宠物，之前携带的宠物取消携带
    /// </summary>
    public void AddXieDaiChongWu(ChongWuClass c) {
        // Carrying the pet that is already carried does not call QuXiaoXieDai on it.
        if (xieDaiChongWu != null && xieDaiChongWu != c) {
            xieDaiChongWu.QuXiaoXieDai();
        }
        xieDaiChongWu = c;
    }

    public void QuXiaoXieDaiChongWu() {
        // Only the reference is cleared; the pet's own QuXiaoXieDai is not called here.
        xieDaiChongWu = null;
    }

    /// <summary>
    /// 抓捕成功：宠物进阶，并添加到已有宠物中
    /// </summary>
    public void ZhuBuChengGong(ChongWuClass c) {
        // A pet that is already owned still advances a stage but is not added a second time.
        c.JinJieUp();
        AddYiYouChongWu(c);
    }

    /// <summary>
    /// 清档：删除全部宠物的存档
    /// </summary>
    public void DeleteSave() {
        for (int a = 0; a < chongWus.Length; a++) {
            chongWus[a].DeleteSave();
        }
        yiYouChongWu.Clear();
        xieDaiChongWu = null;
    }
}
