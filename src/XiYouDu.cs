/// <summary>
/// 宠物的稀有度
/// </summary>
public enum XiYouDu {
    PuTong,                                                      //  普通
    XiYou,                                                       //  稀有
    ShiShi,                                                      //  史诗
    ChuanShuo                                                    //  传说
}
