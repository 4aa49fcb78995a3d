/*
 * Pages through a set of tutorial objects, showing one at a time with a page counter and keeping a
 * 1-based page number clamped to the array length.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宠物教学
/// </summary>
public class ChongWuJiaoXue : MonoBehaviour {

    //教学文本
    [SerializeField]
    private GameObject[] neiRong;
    //当前教学的页面
    private int dangQianYe = 1;                            //  从第一页开始
    [SerializeField]
    private Text dangQianText;                            //  显示当前的页码

    /// <summary>
    /// 下一页
    /// </summary>
    public void AddYeMian() {
        
        // With an empty array this sets the page to 0, and the counter reads 0/0.
        if (dangQianYe < neiRong.Length) {
            dangQianYe++;
        } else {
            dangQianYe = neiRong.Length;
        }
        XianShiNeiRong();
    }
    /// <summary>
    /// 上一页
    /// </summary>
    public void RemoveYeMian() {
        if (dangQianYe > 1) {
            dangQianYe--;
        } else {
            dangQianYe = 1;
        }
        XianShiNeiRong();
    }

    /// <summary>
    /// 显示对应页的文本
    /// </summary>
    private void XianShiNeiRong() {
        for (int a = 0; a < neiRong.Length; a++) {
            // Page numbers start at 1, so page n activates element n - 1 and hides all others.
            if (a == dangQianYe - 1) {
                neiRong[a].SetActive(true);
            } else {
                neiRong[a].SetActive(false);
            }
        }
        dangQianText.text = dangQianYe.ToString() + "/" + neiRong.Length.ToString();
    }

    private void Start () {
        // Shows the first page at start so only one object is active from the outset.
        XianShiNeiRong();
    }
	
}
