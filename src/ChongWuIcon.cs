/*
 * Fills one UI slot for a pet: rarity frame colour, portrait, element icon, a star shown only at
 * 10 进阶, and a label telling apart not caught, full level and current level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宠物需要合成的Icon
/// </summary>
public class ChongWuIcon : MonoBehaviour {

    [SerializeField]
    private Text chongWuLevelText;                              //  宠物的等级文本
    [SerializeField]
    private Image chongWuShuXingImage;                          //  宠物的属性图片
    [SerializeField]
    private Image chongWuTouXiangImage;                         //  宠物的头像
    [SerializeField]
    private GameObject jinJieXingXing;                          //  宠物的进阶星星,当前只有10星
    [SerializeField]
    private Image chongWuKuang;                                 //  宠物的稀有度框框

	//设置需要的宠物
    public void SetNeedChongWu(ChongWuClass c)
    {
        chongWuKuang.color = XuanZeGuanKa.Instens.XiYouColor(c.XiYouDu);                      //品质修改
        chongWuTouXiangImage.sprite = c.TouXiang;                                          //图片改成对应的宠物头像
        jinJieXingXing.SetActive(c.JinJie == 10);                                          //进阶星星
        chongWuShuXingImage.sprite = c.ShuXingSprite;                                            //属性图片设置
        // jinJie 0 means never caught and is tested first, so an uncaught pet never shows a level.
        // A caught pet at its final stage and cap shows 满级 in green; any other caught pet shows
        // its level in yellow.
        if (c.JinJie == 0) {
            chongWuLevelText.text = "未抓到";                                        //等级设置
            chongWuLevelText.color = Color.red;                                        //等级颜色设置
        } else {
            if (c.IsBeiHeCheng()) {
                chongWuLevelText.text = "满级";
                chongWuLevelText.color = Color.green;
            } else {
                chongWuLevelText.text = "等级:" + c.Level;                                        //等级设置
                chongWuLevelText.color = Color.yellow;
            }
        }
    }


}
