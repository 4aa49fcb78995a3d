/*
 * Drives the pet catch game, pet upgrades and pet saves through the scene that ChangJingTest
 * builds, reading results from screen lines, singletons and saved values. Most tests seed saves,
 * act, then call Start again, so the asserts see only what was stored. KaiShi and Tap script a
 * catch step by step.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChongWuTests : ChangJingTest
{
    /// <summary>
    /// Found by name on each read, not cached, so after Start rebuilds the scene this reaches the
    /// current object.
    /// </summary>
    private static ChongWuManager Manager { get { return Get<ChongWuManager>("ChongWuManager"); } }
    private static HRSlider Slider { get { return Get<HRSlider>("HRSlider"); } }

    // Starts a catch of that pet alone and plays up to the moving pointer.
    private static void KaiShi(ChongWuClass c)
    {
        // Keeps only c in ChiZi.KeZhuaChongWu. If c is not there, the list ends empty.
        ChiZi.KeZhuaChongWu.RemoveAll(x => x != c);
        Manager.KaiShiZhuaPu();
        // Frames are stepped between the calls so that timed steps can run. The catch test relies
        // on the 3.1 s wait to find Slider.ZhiZhenMove true.
        Wait(2.2f);
        Manager.CloseJiaoXue();
        Manager.Realy();
        Wait(3.1f);
    }

    // Waits for the pointer in the zone's middle (wanMei), its outer part (henHao) or outside it, then taps.
    private static void Tap(string where)
    {
        // "wanMei" waits for IsZaiZhongJian. "henHao" waits for IsZaiReQu without IsZaiZhongJian.
        // Any other word, such as "miss", waits until IsZaiReQu is false. A stopped pointer also
        // ends the wait, and the tap is still made.
        while (Slider.ZhiZhenMove && (where == "wanMei" ? !Slider.IsZaiZhongJian()
            : where == "henHao" ? Slider.IsZaiZhongJian() || !Slider.IsZaiReQu() : Slider.IsZaiReQu())) Wait(0.05f);
        Get<HRController>("HRController").DianJi();
    }

    [Fact]
    public void Start_LoadsProfileBonusAndPets_MusicPlays()
    {
        // The second Start rebuilds from saves, so the asserts check what the first run stored,
        // including a ShengMingShu extended by -31 days that reads as not active.
        Start();
        PlayerData.GetInstance().SetPlayerName("XiaoMing");
        ChiZi.ZhuBuChengGong(Pet("HuoHu"));
        Pet("ShuiLing").XieDaiChongWu();
        Shu.JiHuoShengMingShu();
        Shu.ShengMingShuXuMing(-31);
        MusicManager.instance.JingYinMusic();
        Start();
        Assert.Equal("XiaoMing", (string)PlayerData.GetInstance().PlayerName);
        Assert.False(Shu.IsJiHuo);
        Assert.Equal(new[] { Pet("HuoHu") }, ChiZi.YiYouChongWu);
        Assert.Equal(new[] { Pet("HuoHu"), Pet("ShuiLing"), Pet("FengYing") }, ChiZi.KeZhuaChongWu);
        Assert.Same(Pet("ShuiLing"), ChiZi.XieDaiChongWu);
        Assert.Equal(new[] { Pet("LeiLong") }, ChiZi.HeChengChongWu);
        AudioSource music = MusicManager.instance.musicSource;
        Assert.True(music.isPlaying && music.mute);
        Assert.StartsWith("Sounds/BGM/BGM_ZD_", music.clip.name);
    }

    [Fact]
    public void Catch_HitsToFullRate_PetIsOwnedAndSaved()
    {
        Start();
        KaiShi(Pet("HuoHu"));
        Assert.True(Slider.ZhiZhenMove);
        Tap("henHao");
        while (Slider.ZhiZhenMove && Get<HRController>("HRController").ChengGongLv() < 100) Tap("wanMei");
        Wait(20);
        string[] order = { "你发现了 火狐", "xinShouTiShi: SetActive(True)", "准备!!", "开始!!", "Play henHao", "Play wanMei",
            "时间到！！", "jieSuanText: text \"100%\"", "恭喜获得 火狐", "chongWuScene: SetActive(False)" };
        // Each line must first appear after the one before. A missing line gives -1 from IndexOf
        // and fails the check that names it.
        for (int a = 1; a < order.Length; a++)
            Assert.True(Screen.IndexOf(order[a - 1]) < Screen.IndexOf(order[a]), order[a]);
        Assert.True(MusicManager.instance.musicSource.isPlaying);
        Start();
        Assert.Equal(1, Pet("HuoHu").JinJie);
        Assert.Contains(Pet("HuoHu"), ChiZi.YiYouChongWu);
    }

    [Fact]
    public void Catch_ThirdMissEndsIt_PetEscapesAndFailureCounts()
    {
        Start();
        KaiShi(Pet("ShuiLing"));
        Tap("miss");
        Tap("miss");
        // Two misses leave the pointer moving, and the third stops it.
        Assert.True(Slider.ZhiZhenMove);
        Tap("miss");
        Assert.False(Slider.ZhiZhenMove);
        Wait(10);
        Assert.Contains("宠物已经对你伤透了心！！", Screen);
        Assert.Contains("很遗憾，宠物逃走了", Screen);
        // One failed catch is counted under ChongWuShiBai_Key, and the pet stays at JinJie 0.
        Assert.Equal(1, ObscuredPrefs.GetInt("ChongWuShiBai_Key", 0));
        Assert.Equal(0, Pet("ShuiLing").JinJie);
    }

    [Fact]
    public void Catch_AtFiftyPercent_AlwaysEscapes()
    {
        Start();
        KaiShi(Pet("HuoHu"));
        // Two middle taps and one outer tap must give 50%, and the test expects that rate to end
        // in an escape.
        Tap("wanMei");
        Tap("wanMei");
        Tap("henHao");
        Wait(20);
        Assert.Contains("jieSuanText: text \"50%\"", Screen);
        Assert.Contains("很遗憾，宠物逃走了", Screen);
        Assert.Empty(ChiZi.YiYouChongWu);
    }

    [Fact]
    public void LevelUp_ChargesCurrentLevelPrice_AndSaves()
    {
        Give("EXP_Key", 1000);
        Give("MuCai_Key", 1000);
        Give("KuangShi_Key", 1000);
        Start();
        // Starting from 1000 of each, one level-up is expected to cost 20, 200 and 100, leaving
        // 980, 800 and 900.
        Assert.True(Pet("ShuiLing").LevelUp());
        Wait(0.1f);
        Assert.Equal((980L, 800L, 900L), (Model.EXP, Model.MuCaiShuLiang, Model.KuangShiShuLiang));
        Assert.Contains("tiShiText: text \"宠物等级提升\"", Screen);
        Start();
        Assert.Equal(2, Pet("ShuiLing").Level);
        Assert.Equal(980L, Model.EXP);
    }

    [Fact]
    public void LevelUp_ShortOrAtCap_SpendsNothing()
    {
        ES2.Save(20, "火狐_LevelKey");
        ES2.Save(19, "风鹰_LevelKey");
        Give("EXP_Key", 10829);
        Give("MuCai_Key", 100000);
        Give("KuangShi_Key", 100000);
        Start();
        // HuoHu saved at level 20 and FengYing at 19 with 10829 EXP must both be refused, with
        // nothing spent.
        Assert.False(Pet("HuoHu").LevelUp());
        Assert.False(Pet("FengYing").LevelUp());
        Wait(0.1f);
        Assert.Equal((10829L, 100000L, 100000L), (Model.EXP, Model.MuCaiShuLiang, Model.KuangShiShuLiang));
        Assert.Equal(20, Pet("HuoHu").Level);
        Assert.Contains("tiShiText_01: text \"资源不足！\"", Screen);
    }

    [Fact]
    public void Load_MovesPlainLegacyKeyToPlayerKey()
    {
        // The plain key must be gone after the first Start, and its 7 read back after the second.
        ES2.Save(7, "水灵_LevelKey");
        Start();
        Assert.False(ES2.Exists("水灵_LevelKey"));
        Start();
        Assert.Equal(7, Pet("ShuiLing").Level);
    }

    [Fact]
    public void JinHuaUp_SpendsFeedAndGems_StageFollows()
    {
        Give("SiLiao_Key", 100);
        Give("BaoShi_Key", 1000);
        Start();
        ChongWuClass c = Pet("HuoHu");
        Assert.True(c.JinHuaUp());
        // Evolving from 100 feed and 1000 gems must cost 3 and 50, and must change name, LevelMax
        // and sprite before any restart.
        Assert.Equal((97, 950), (Model.ChongWuSiLiao, Model.BaoShi));
        Assert.Equal(("炎狐", 40, "ChongWuSprites/HuoHu_01"), (c.CWName, c.LevelMax, c.JingLingTu.name));
        Wait(0.1f);
        Assert.Contains("宠物进化成功", Screen);
        Start();
        Assert.Equal(1, Pet("HuoHu").JinHua);
    }

    [Fact]
    public void JinHuaUp_AtLastStageOrShort_Refuses()
    {
        ES2.Save(2, "火狐_JinHuaKey");
        ES2.Save(1, "水灵_JinHuaKey");
        Give("SiLiao_Key", 100);
        Give("BaoShi_Key", 150);
        Start();
        // Stage 2, and stage 1 with only 150 gems, are both refused, with nothing spent.
        Assert.False(Pet("HuoHu").JinHuaUp());
        Assert.False(Pet("ShuiLing").JinHuaUp());
        Assert.Equal((100, 150, 2), (Model.ChongWuSiLiao, Model.BaoShi, Pet("HuoHu").JinHua));
        Wait(0.1f);
        Assert.Contains("资源不足！", Screen);
    }

    [Fact]
    public void XieDai_OneAtATime_ChoiceLastsToNextStart()
    {
        Start();
        Pet("HuoHu").XieDaiChongWu();
        Pet("ShuiLing").XieDaiChongWu();
        // Only the last pet carried keeps XieDai 1.
        Assert.Equal((0, 1), (Pet("HuoHu").XieDai, Pet("ShuiLing").XieDai));
        Start();
        Assert.Same(Pet("ShuiLing"), ChiZi.XieDaiChongWu);
        Assert.Equal(0, Pet("HuoHu").XieDai);
        Pet("ShuiLing").BuXieDai();
        Assert.Null(ChiZi.XieDaiChongWu);
        Start();
        Assert.Null(ChiZi.XieDaiChongWu);
    }

    [Fact]
    public void HeCheng_AddsComponentBonuses_ComponentsStartAfresh()
    {
        Start();
        ChiZi.ZhuBuChengGong(Pet("HuoHu"));
        ChiZi.ZhuBuChengGong(Pet("ShuiLing"));
        ChiZi.KeZhuaChongWu.Clear();
        Assert.Equal((5L, 10L), (Pet("HuoHu").DamageUp, Pet("ShuiLing").DamageUp));
        Get<ChongWuClass_GaoJi>("ChongWu_LeiLong").HeCheng(0.5f);
        Assert.Equal(new[] { Pet("HuoHu"), Pet("ShuiLing") }, ChiZi.KeZhuaChongWu);
        Start();
        ChongWuClass c = Pet("LeiLong");
        // After restart, LeiLong is the only owned pet, with bases 7 and 30, and both components
        // are back at JinJie 0.
        Assert.Equal((1, 7L, 30L), (c.JinJie, c.DamageUpJiChu, c.HPUpJiChu));
        Assert.Equal((0, 0), (Pet("HuoHu").JinJie, Pet("ShuiLing").JinJie));
        Assert.Equal(new[] { c }, ChiZi.YiYouChongWu);
    }

    [Fact]
    public void ChongWuIcon_ShowsRarityStarAndLevel()
    {
        ES2.Save(10, "风鹰_JinJieKey");
        ES2.Save(2, "水灵_JinHuaKey");
        ES2.Save(60, "水灵_LevelKey");
        ES2.Save(1, "水灵_JinJieKey");
        Start();
        ChongWuIcon icon = Get<ChongWuIcon>("ChongWuIcon");
        Text level = Get<Text>("chongWuLevelText");
        icon.SetNeedChongWu(Pet("HuoHu"));
        // An uncaught pet shows red text in a white frame. FengYing at JinJie 10 shows yellow in a
        // (1, 0, 1) frame with the star. ShuiLing at stage 2, level 60 shows green with no star.
        Assert.Equal(("未抓到", Color.red, Color.white), (level.text, level.color, Get<Image>("chongWuKuang").color));
        icon.SetNeedChongWu(Pet("FengYing"));
        Assert.Equal(("等级:1", Color.yellow, new Color(1, 0, 1)), (level.text, level.color, Get<Image>("chongWuKuang").color));
        Assert.True(GameObject.Find("jinJieXingXing").activeSelf);
        Assert.Equal("ChongWuSprites/TX_FengYing_00", Get<Image>("chongWuTouXiangImage").sprite.name);
        icon.SetNeedChongWu(Pet("ShuiLing"));
        Assert.Equal(("满级", Color.green), (level.text, level.color));
        Assert.False(GameObject.Find("jinJieXingXing").activeSelf);
    }

    [Fact]
    public void ZuoBi_CatchCountAbove10_WipesPrefsSavesAndPets()
    {
        // A JinJie above 10 is saved for LeiLong. The HeCheng call must then load Level_ZuoBi and
        // wipe the name, the data folder and pet progress.
        ES2.Save(11, "雷龙_JinJieKey");
        Start();
        PlayerData.GetInstance().SetPlayerName("XiaoMing");
        ChiZi.ZhuBuChengGong(Pet("HuoHu"));
        ChongWuClass_GaoJi leiLong = Get<ChongWuClass_GaoJi>("ChongWu_LeiLong");
        ChongWuClass huoHu = Pet("HuoHu");
        leiLong.HeCheng(1);
        Wait(0.1f);
        Assert.Contains("LoadScene Level_ZuoBi", Screen);
        Assert.False(PlayerPrefs.HasKey("PlayerName_NewKey"));
        Assert.False(Directory.Exists(Application.persistentDataPath));
        Assert.Equal((0, 0), (huoHu.JinJie, leiLong.JinJie));
        Assert.Empty(ChiZi.YiYouChongWu);
    }

    [Fact]
    public void PlayerName_NoSpacesNotEmpty_PetSavesKeptPerPlayer()
    {
        Start();
        Assert.False(PlayerData.GetInstance().SetPlayerName("Xiao Ming"));
        Assert.False(PlayerData.GetInstance().SetPlayerName(""));
        Assert.True(PlayerData.GetInstance().SetPlayerName("XiaoMing"));
        ChiZi.ZhuBuChengGong(Pet("HuoHu"));
        PlayerData.GetInstance().SetXingBie(1);
        // Pet saves follow SetXingBie: with 1, HuoHu reads as not owned, and set back to 0 the
        // earlier catch returns.
        Start();
        Assert.Equal(1, (int)PlayerData.GetInstance().PlayerXingBie);
        Assert.Equal(0, Pet("HuoHu").JinJie);
        PlayerData.GetInstance().SetXingBie(0);
        Start();
        Assert.Equal(1, Pet("HuoHu").JinJie);
    }
}
