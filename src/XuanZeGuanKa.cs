/*
 * Sets itself as Instens in Awake and, at the same time, loads PlayerData and ShengMingShuDate and
 * runs their expiry check. Hint texts appear after a delay through Invoke, which calls
 * XianShiTiShi or XianShiTiShi_01 by name. The music methods all go through MusicManager.instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选择关卡界面
/// 启动时加载玩家数据和生命树数据（并检查是否过期），显示提示，控制宠物抓捕场景的音乐
/// </summary>
public class XuanZeGuanKa : MonoBehaviour {

    public static XuanZeGuanKa Instens { get; private set; }

    [SerializeField]
    private Text tiShiText;                                      //  提示
    [SerializeField]
    private Text tiShiText_01;                                   //  警告提示
    [SerializeField]
    private GameObject chongWuScene;                             //  宠物抓捕场景

    private string tiShi;                                        //  等待显示的提示
    private string tiShi_01;                                     //  等待显示的警告提示

    void Awake () {
        Instens = this;
        PlayerData.GetInstance().Load();
        ShengMingShuDate.GetIntance().Load();
        ShengMingShuDate.GetIntance().IsGuoQi();
    }

    /// <summary>
    /// 延迟显示提示
    /// </summary>
    public void SetTiShi(string text, float delay) {
        // Only one pending text is kept. A second call before the first delay ends replaces it,
        // and both scheduled calls then show the newer text.
        tiShi = text;
        // Invoke finds the method by this string, so renaming XianShiTiShi breaks the call without
        // a compiler error.
        Invoke("XianShiTiShi", delay);
    }

    private void XianShiTiShi() {
        tiShiText.text = tiShi;
        tiShiText.gameObject.SetActive(true);
    }

    /// <summary>
    /// 延迟显示警告提示
    /// </summary>
    public void SetTiShi_01(string text, float delay) {
        tiShi_01 = text;
        Invoke("XianShiTiShi_01", delay);
    }

    private void XianShiTiShi_01() {
        tiShiText_01.text = tiShi_01;
        tiShiText_01.gameObject.SetActive(true);
    }

    /// <summary>
    /// 稀有度的颜色
    /// </summary>
    public Color XiYouColor(XiYouDu x) {
        // PuTong, and any value not listed, falls through to white.
        switch (x) {
            case XiYouDu.XiYou:
                return new Color(0, 0.5f, 1);
            case XiYouDu.ShiShi:
                return new Color(1, 0, 1);
            case XiYouDu.ChuanShuo:
                return new Color(1, 0.7f, 0);
            default:
                return Color.white;
        }
    }

    //宠物音效
    public void PlayChongWuYinXiao(AudioClip clip) {
        MusicManager.instance.PlaySingle_01(clip);
    }

    //时间到，暂停音乐
    public void CloseChongWuBGM() {
        // Pause, unlike Stop below, lets the music resume from the same point.
        MusicManager.instance.musicSource.Pause();
    }

    public void StopChongWuBGM() {
        MusicManager.instance.musicSource.Stop();
    }

    //关闭宠物抓捕场景，音乐重新开始
    public void CloseChongWuScene() {
        chongWuScene.SetActive(false);
        MusicManager.instance.SetBGM();
    }
}
