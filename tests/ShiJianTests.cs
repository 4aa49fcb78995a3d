/*
 * Checks features tied to the time server: the daily ad count, ShengMingShu and its perks, and
 * TimeGetter. Expected times are measured against the local UTC clock with a few seconds of slack.
 */
using System;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class ShiJianTests : ChangJingTest
{
    /// <summary>
    /// Milliseconds in a day, since the saved times are Unix milliseconds.
    /// </summary>
    private const long Day = 86400000L;

    private static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

    private static (float, int, int, int, int, float, int, float) Perks()
    {
        return (Shu.ZiYuanCD, Shu.BaoXiangShu, Shu.YaoShiMaxUP, Shu.SiLiaoMaxUP, Shu.ChongWuCaoCong, Shu.ZhuaBuNengLi, Shu.GuangGaoMax, Shu.JiChengLv);
    }

    [Fact]
    public void GuangGao_TwentyADay_ThirtyMoreWithBonus()
    {
        Start();
        GuangGaoCiShu g = GuangGaoCiShu.GetIntance();
        // Twenty ads pass and the twenty-first is refused, and activating ShengMingShu then leaves
        // 30 more.
        for (int a = 0; a < 20; a++) Assert.True(g.AddCiShu());
        Assert.False(g.AddCiShu());
        Assert.Equal(0, g.GetGuangGaoShengYu());
        Shu.JiHuoShengMingShu();
        Assert.Equal(30, g.GetGuangGaoShengYu());
    }

    [Fact]
    public void GuangGao_CountedAfreshAfterResetTime_NoneOffline()
    {
        ObscuredPrefs.SetInt("GuanGaoCiShu_Key", 20);
        // A reset time an hour ahead keeps the 20 used. A reset time just past gives 20 again and
        // stores a new reset at most a day and an hour ahead.
        Give("ChongZhiGuangGaoCiShu_Key_new_1", Now() + 3600000);
        Start();
        Assert.Equal(0, GuangGaoCiShu.GetIntance().GetGuangGaoShengYu());
        Give("ChongZhiGuangGaoCiShu_Key_new_1", Now() - 1000);
        Start();
        Assert.Equal(20, GuangGaoCiShu.GetIntance().GetGuangGaoShengYu());
        Assert.InRange(ObscuredPrefs.GetLong("ChongZhiGuangGaoCiShu_Key_new_1", 0) - Now(), 0, Day + 3600000);
        // Offline, no ads are left and none can be counted.
        Start(online: false);
        Assert.Equal(0, GuangGaoCiShu.GetIntance().GetGuangGaoShengYu());
        Assert.False(GuangGaoCiShu.GetIntance().AddCiShu());
    }

    [Fact]
    public void ShengMingShu_ThirtyDaysFromNow_ExtendsActiveElseFromNow()
    {
        Start();
        Shu.JiHuoShengMingShu();
        // Activation sets expiry about 30 days out, and extending by 5 gives about 35.
        Assert.InRange(Shu.GuoQiTime - Now(), 30 * Day - 5000, 30 * Day + 5000);
        Assert.True(Shu.ShengMingShuXuMing(5));
        long guoQi = Shu.GuoQiTime;
        Assert.InRange(guoQi - Now(), 35 * Day - 5000, 35 * Day + 5000);
        Start();
        Assert.Equal((true, guoQi), (Shu.IsJiHuo, Shu.GuoQiTime));
        Shu.ChongZhi();
        // After ChongZhi, extending returns false yet activates with an expiry 5 days from now.
        Assert.False(Shu.ShengMingShuXuMing(5));
        Assert.True(Shu.IsJiHuo);
        Assert.InRange(Shu.GuoQiTime - Now(), 5 * Day - 5000, 5 * Day + 5000);
    }

    [Fact]
    public void ShengMingShu_LapsesAtExpiry_PerksNeutralInactiveOrOffline()
    {
        Start();
        Shu.JiHuoShengMingShu();
        Assert.Equal((0.5f, 3, 25, 99, 2, 1.3f, 30, 0.15f), Perks());
        Shu.ShengMingShuXuMing(-31);
        // Extending by -31 days passes the expiry, and every perk falls to its neutral value.
        Assert.True(Shu.IsGuoQi());
        Assert.Equal((1f, 0, 0, 0, 0, 1f, 0, 0.1f), Perks());
        Shu.ShengMingShuXuMing(30);
        Start(online: false);
        // Offline, ShengMingShu stays active, but the perks stay neutral.
        Assert.True(Shu.IsJiHuo);
        Assert.Equal((1f, 0, 0, 0, 0, 1f, 0, 0.1f), Perks());
    }

    [Fact]
    public void ShengMingShu_PlainKeysMoveToNewOnes_ZiDongShuaToggles()
    {
        long later = Now() + Day;
        ES2.Save(true, "ShengMingShuJiHuo_Key");
        ES2.Save(false, "IsZiDongShua_Key");
        ES2.Save(later, "ShengMingShuGuoQiTime_Key");
        Start();
        // The plain legacy keys are read in and then removed, and SetZiDongShua's true lasts to
        // the next Start.
        Assert.Equal((true, false, later), (Shu.IsJiHuo, Shu.IsZiDongShua, Shu.GuoQiTime));
        Assert.False(ES2.Exists("ShengMingShuJiHuo_Key") || ES2.Exists("IsZiDongShua_Key") || ES2.Exists("ShengMingShuGuoQiTime_Key"));
        Shu.SetZiDongShua();
        Start();
        Assert.Equal((true, true, later), (Shu.IsJiHuo, Shu.IsZiDongShua, Shu.GuoQiTime));
    }

    [Fact]
    public void TimeGetter_ServerTime_ElseMinusOne()
    {
        Start();
        Assert.InRange(TimeGetter.Instance.Time - Now(), -2000, 2000);
        Start(online: false);
        Assert.Equal(-1, TimeGetter.Instance.Time);
        Environment.SetEnvironmentVariable("TIME_URL", null);
        // Clearing _instance makes Instance build anew with TIME_URL unset, without calling Start.
        typeof(TimeGetter).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Assert.Equal(-1, TimeGetter.Instance.Time);
    }
}
