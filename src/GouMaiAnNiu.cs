/*
 * Shows a fixed notice in a text field and keeps six buttons enabled or disabled by the player's
 * BaoShi room. Start writes the notice once. OnEnable and Update both run PanDuanAnNiu, so the
 * buttons are set as the panel appears and then checked again every frame. Each button is tied to
 * a fixed amount, and it stays usable only while adding that amount to BaoShi would not pass
 * BaoShi_Max.
 */
using UnityEngine;
using UnityEngine.UI;

public class GouMaiAnNiu : MonoBehaviour
{
    [SerializeField] private Text tiShiText;

    [SerializeField] private Button zhiFuButton01;
    [SerializeField] private Button zhiFuButton02;
    [SerializeField] private Button zhiFuButton03;

    [SerializeField] private Button zhiFuButton04;
    [SerializeField] private Button zhiFuButton05;
    [SerializeField] private Button zhiFuButton06;


    // Use this for initialization
    void Start()
    {
        // Runs once per object lifetime, so the notice is not rewritten when the panel is enabled
        // again.
        tiShiText.text = "提示：安卓用户目前不支持线上充值，如果有充值需求的请加QQ群：100000001，认准群主小甲(100000002)充值,有优惠哦～ ";
    }

    private void OnEnable()
    {
        // Sets the buttons before the first frame is drawn, so they never show a stale state.
        PanDuanAnNiu();
    }

    /// <summary>
    /// Each check reads BaoShi and BaoShi_Max again and disables its button when the sum would
    /// exceed the cap. For example, with BaoShi 9000 and max 10000, button 01 (+120 gives 9120)
    /// stays enabled but button 03 (+1800 gives 10800) is disabled. Reaching the cap exactly still
    /// counts as allowed.
    /// </summary>
    private void PanDuanAnNiu()
    {
        if (PlayerDataModel.GetInstance().BaoShi + 37080 > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton04.interactable = false;
        }
        else
        {
            zhiFuButton04.interactable = true;
        }

        if (PlayerDataModel.GetInstance().BaoShi + 12900 > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton06.interactable = false;
        }
        else
        {
            zhiFuButton06.interactable = true;
        }

        if (PlayerDataModel.GetInstance().BaoShi + 5120 > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton05.interactable = false;
        }
        else
        {
            zhiFuButton05.interactable = true;
        }

        if (PlayerDataModel.GetInstance().BaoShi + 1800 > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton03.interactable = false;
        }
        else
        {
            zhiFuButton03.interactable = true;
        }


        if (PlayerDataModel.GetInstance().BaoShi + 300 > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton02.interactable = false;
        }
        else
        {
            zhiFuButton02.interactable = true;
        }


        if (PlayerDataModel.GetInstance().BaoShi + 120 > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton01.interactable = false;
        }
        else
        {
            zhiFuButton01.interactable = true;
        }
    }

    /// <summary>
    /// Polls every frame, so a change to BaoShi made elsewhere shows up without an event.
    /// </summary>
    private void Update()
    {
        PanDuanAnNiu();
    }
}
