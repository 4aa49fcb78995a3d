/*
 * Runs one capture attempt as a chain of Invoke-delayed steps. KaiShiZhuaPu picks a random
 * catchable pet from ChongWuPool and shows it. Realy counts down to enabling the capture UI, and
 * TimeOver ends the round. JieSuan animates the percentage up to HRController's success rate, and
 * JieGuo rolls the outcome, reports to ChongWuPool or PlayerDataModel and closes the scene. Each
 * Invoke names its target as a string, so renaming those private methods breaks the chain without
 * a compile error.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 宠物抓捕
/// </summary>
public class ChongWuManager : MonoBehaviour {
    //--------------------------
    [SerializeField]
    private AudioClip henHao;
    [SerializeField]
    private AudioClip wanMei;
    [SerializeField]
    private AudioClip shengLi;
    [SerializeField]
    private AudioClip shiBai;
    [SerializeField]
    private AudioClip taoPao;
    [SerializeField]
    private AudioClip timeDao;
    //-------------------------
    private bool isStart;
    private bool isJiSuan;

    private ChongWuClass chongWu;                                 //  抓捕的宠物

    [SerializeField]
    private Animator chongWuAnimation;
    private string chongWuName;
    [SerializeField]
    private Text chongWuNameText;
    private ShuXing chongWuShuXing;
    [SerializeField]
    private Text chongWuShuXingText;
    [SerializeField]
    private Image chongWuShuXingImage;
    private int chongWuHP;
    private XiYouDu chongWuXiYouDu;
    private Sprite chongWuSprite;
    [SerializeField]
    private Image chongWuImage;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private GameObject zhuaBuUI;
    [SerializeField]
    private GameObject xinShouTiShi;
    [SerializeField]
    private HRController hRController;
    private float speedMin;
    private float speedMax;
    private float hotRectMin;
    private float hotRectMax;
    [SerializeField]
    private HRSlider hRSlider;
    [SerializeField]
    private GameObject jieSuanUI;
    [SerializeField]
    private Text jieSuanText;

    /// <summary>
    /// 开始抓捕
    /// </summary>
    public void KaiShiZhuaPu() {
        Init();
        // The tween in JieSuan parses this text, minus its trailing percent sign, as its start
        // value, so it must be a number followed by %.
        jieSuanText.text = "0%";
        hRController.Init();
        chongWuAnimation.SetTrigger("ChongWu_KaiShi");
        animator.SetTrigger("ShuYe_ZhanKai");
        Invoke("ChongWuChuXian", 0.4f);
    }
    //宠物出现,插入一次教学
    private void ChongWuChuXian() {
        XuanZeGuanKa.Instens.SetTiShi("你发现了 " + chongWuName,0f);
        // Delays are 0.4 s to the appearance message, then 1.7 s to the tutorial panel. Realy is
        // not called in this chain and must be triggered from outside.
        Invoke("IsJiaoXue", 1.7f);
    }
    //显示教学
    private void IsJiaoXue() {
        xinShouTiShi.SetActive(true);
    }


    public void CloseJiaoXue() {
        xinShouTiShi.SetActive(false);
    }

    //准备开始
    public void Realy() {
        XuanZeGuanKa.Instens.SetTiShi("准备!!",0.1f);
        Invoke("GO", 1.5f);
    }
    //开始
    private void GO() {
        XuanZeGuanKa.Instens.SetTiShi("开始!!",0.1f);
        Invoke("GameKaiShi", 1.5f);
    }

    private void GameKaiShi() {
        zhuaBuUI.SetActive(true);
        hRSlider.ZhiZhenMove = true;
    }

    //时间到
    public void TimeOver(int a) {
        XuanZeGuanKa.Instens.CloseChongWuBGM();
        XuanZeGuanKa.Instens.PlayChongWuYinXiao(timeDao);
        hRSlider.ZhiZhenMove = false;
        // a equal to 1 means the time limit ran out; any other value shows the broken-heart
        // message.
        if (a == 1) {
            XuanZeGuanKa.Instens.SetTiShi("时间到！！",0.3f);
        } else {
            XuanZeGuanKa.Instens.SetTiShi("宠物已经对你伤透了心！！",0.3f);
        }
        zhuaBuUI.SetActive(false);
        Invoke("JieSuan", 1.5f);
    }
    //结算
    private void JieSuan() {
        //开启结算界面
        jieSuanUI.SetActive(true);
        jieSuanUI.GetComponent<Animator>().SetTrigger("KaiShi");
        // A zero rate skips the count-up and goes straight to the shake step.
        if (hRController.ChengGongLv() != 0) {
            DOTween.To(() => int.Parse(jieSuanText.text.Substring(0, jieSuanText.text.Length - 1)), (v) => { jieSuanText.text = v + "%"; },
                hRController.ChengGongLv(), 1f).OnComplete(IsChengGong);
        } else {
            IsChengGong();
        }
    }

    private void IsChengGong() {
        jieSuanUI.GetComponent<Animator>().SetTrigger("ZhenDong");
        Invoke("JieGuo", 3);
    }

    //结果
    private void JieGuo() {

        XuanZeGuanKa.Instens.StopChongWuBGM();
        // Success needs a rate above 50, then happens with probability (rate - 50) * 2 / 100. Rate
        // 80 gives 0.6, rate 100 gives 1.0, and 50 or lower always fails.
        if (hRController.ChengGongLv() > 50 && Random.Range(0f, 1f) <=(hRController.ChengGongLv()-50)*2/100f) {
            XuanZeGuanKa.Instens.PlayChongWuYinXiao(shengLi);
            jieSuanUI.GetComponent<Animator>().SetTrigger("ChengGong");
            Invoke("ChengGong", 1f);
        } else {
            XuanZeGuanKa.Instens.PlayChongWuYinXiao(taoPao);
            jieSuanUI.GetComponent<Animator>().SetTrigger("ShiBai");
            Invoke("ShiBai", 1f);
        }
    }
    //成功
    private void ChengGong() {
        XuanZeGuanKa.Instens.SetTiShi("恭喜获得 " + chongWuName,0.3f);
        chongWuAnimation.SetTrigger("ChongWu_CG");
        //发送成功通知
        ChongWuPool.Instens.ZhuBuChengGong(chongWu);
        Invoke("CloseChongWuScene", 1.5f);
    }
    //失败
    private void ShiBai() {
        XuanZeGuanKa.Instens.SetTiShi("很遗憾，宠物逃走了",0.3f);
        chongWuAnimation.SetTrigger("ChongWu_SB");
        //发送失败通知
        PlayerDataModel.GetInstance().AddChongWuShiBai();
        Invoke("CloseChongWuScene", 1.5f);
    }

    //关闭宠物场景
    private void CloseChongWuScene()
    {
        jieSuanUI.SetActive(false);
        isJiSuan = false;
        //发送场景通知
        XuanZeGuanKa.Instens.CloseChongWuScene();
    }

	private void Start () {
		
	}
	
	private void Init()
    {
        // Random.Range with int arguments excludes the upper bound, so every index of the
        // catchable list can be picked.
        chongWu = ChongWuPool.Instens.KeZhuaChongWu[Random.Range(0,ChongWuPool.Instens.KeZhuaChongWu.Count)];
        if (chongWu != null)
        {
            chongWuName = chongWu.CWName;
            chongWuNameText.text = chongWuName+"("+chongWu.XiYouDu_String+")";
            chongWuHP = chongWu.Hp;
            chongWuImage.sprite = chongWu.JingLingTu;
            chongWuShuXingImage.sprite = chongWu.ShuXingSprite;
            chongWuShuXingText.text = chongWu.ShuXing_String;
            hRController.SetChongWuHP_Max(chongWuHP);
            // The same speed and hot-rect arguments are passed for every pet; only the HP set
            // above differs.
            hRController.SetSpeed(0.6f,0.8f);
            hRController.SetHotRect(0.2f,0.3f);
            // XiYouDu_String always yields one of these four labels, so a name colour is always
            // set.
            switch (chongWu.XiYouDu_String)
            {
                case "普通":
                    chongWuNameText.color = Color.white;
                    break;
                case "稀有":
                    chongWuNameText.color = new Color(0, 0.5f, 1);
                    break;
                case "史诗":
                    chongWuNameText.color = new Color(1, 0, 1);
                    break;
                case "传说":
                    chongWuNameText.color = new Color(1, 0.7f, 0);
                    break;
            }
        }
    }

    #region "音效区"

    /// <summary>
    /// 很好
    /// </summary>
    public void HenHao() {
        // These three public methods each play one clip through XuanZeGuanKa's shared effect
        // player and keep no state.
        XuanZeGuanKa.Instens.PlayChongWuYinXiao(henHao);
    }
    /// <summary>
    /// 完美
    /// </summary>
    public void HenBang() {
        XuanZeGuanKa.Instens.PlayChongWuYinXiao(wanMei);
    }
    /// <summary>
    /// 丢失
    /// </summary>
    public void DiuShi() {
        XuanZeGuanKa.Instens.PlayChongWuYinXiao(shiBai);
    }
    #endregion

}
