/*
 * Checks the UI and sound side of the scene: music mute and its persistence, one MusicManager
 * across scene loads, the floating-text pool, tutorial paging, buy buttons, the offline sign-in
 * screen and a hidden settings button. Results come from components found by name and from the
 * screen lines.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JieMianTests : ChangJingTest
{
    private static AudioSource[] Sources()
    {
        // Collects every public MusicManager field holding an AudioSource. The mute test expects
        // 16 of them.
        return typeof(MusicManager).GetFields().Select(f => f.GetValue(MusicManager.instance)).OfType<AudioSource>().ToArray();
    }

    [Fact]
    public void Music_MuteOfAllSixteenSources_LastsToNextStart()
    {
        Start();
        MusicManager.instance.JingYinMusic();
        Start();
        Assert.Equal(16, Sources().Length);
        Assert.All(Sources(), s => Assert.True(s.mute));
        MusicManager.instance.HuiFuMusic();
        Assert.All(Sources(), s => Assert.False(s.mute));
        Start();
        Assert.Equal(0, MusicManager.instance.IsJingYin);
    }

    [Fact]
    public void Music_OneAcrossScenes_VictoryTrack_EffectsAtRandomPitch()
    {
        Start();
        MusicManager m = MusicManager.instance;
        SceneManager.LoadScene("Level_ZuoBi");
        // A second build after LoadScene must keep the first MusicManager and add no second
        // musicSource Play line over the whole screen.
        Program.BuildScene();
        Wait(0.1f);
        Assert.Same(m, MusicManager.instance);
        Assert.Single(Regex.Matches(Screen, "musicSource: Play"));
        m.ShengLiBGM();
        Assert.Equal(("tongGuanYinYue", false), (m.musicSource.clip.name, m.musicSource.loop));
        m.SetBGM();
        Assert.StartsWith("Sounds/BGM/BGM_ZD_", m.musicSource.clip.name);
        AudioClip a = new AudioClip { name = "a" };
        m.RandomizeSfx_01(a);
        float pitch = m.tapSource01.pitch;
        m.RandomizeSfx_01(a);
        // Random is seeded with 7 in each test's constructor, so these two pitches repeat from run
        // to run.
        Assert.NotEqual(pitch, m.tapSource01.pitch);
        Assert.InRange(pitch, 0.95f, 1.05f);
        Assert.Same(a, m.tapSource01.clip);
    }

    [Fact]
    public void Pool_HandsOutOldestReturnedFirst_ElseNewCopy()
    {
        Start();
        Pool p = Pool.Instens;
        // Each row pairs a getter, its return method and the prefab name that Instantiate copies
        // carry with "(Clone)".
        var kinds = new (Func<GameObject> get, Action<GameObject> add, string prefab)[] {
            (() => p.GetDemageText, p.AddDemageText_pool, "demageTextPrefabs"),
            (() => p.GetHerosDemageText, p.AddHeroText_Pool, "heroDamageTextPrefabs"),
            (() => p.GetBossDemageText, p.AddBossText_Pool, "bossDamageTextPrefabs"),
            (() => p.GetHealingText, p.AddHealingList_Pool, "healingTextPrefabs"),
            (() => p.GetBaoJiText, p.AddBaoJiText_Pool, "baoJiTextPrefabs") };
        foreach (var k in kinds)
        {
            GameObject a = k.get(), b = k.get();
            Assert.Equal(k.prefab + "(Clone)", a.name);
            k.add(a);
            k.add(b);
            // Objects come back in the order they were returned, and a third get is not a.
            Assert.Same(a, k.get());
            Assert.Same(b, k.get());
            Assert.NotSame(a, k.get());
        }
    }

    [Fact]
    public void JiaoXue_OnePageShown_HeldAtBothEnds()
    {
        Start();
        ChongWuJiaoXue j = Get<ChongWuJiaoXue>("ChongWuJiaoXue");
        // Going back from page 1 stays at 1/3, and three steps forward stop at 3/3 with only the
        // third content active.
        j.RemoveYeMian();
        Assert.Equal("1/3", Get<Text>("dangQianText").text);
        j.AddYeMian();
        j.AddYeMian();
        j.AddYeMian();
        Assert.Equal("3/3", Get<Text>("dangQianText").text);
        Assert.Equal(new[] { false, false, true }, new[] { "neiRong01", "neiRong02", "neiRong03" }.Select(n => GameObject.Find(n).activeSelf));
    }

    [Fact]
    public void GouMaiAnNiu_PackOffWhenItsGemsPassTheCap()
    {
        // Gems at 99999 - 1800 = 98199 leave the first three buy buttons on and the last three
        // off.
        Give("BaoShi_Key", 99999 - 1800);
        Start();
        Assert.Contains("tiShiText: text \"提示：安卓用户目前不支持线上充值", Screen);
        Assert.Equal(new[] { true, true, true, false, false, false },
            Enumerable.Range(1, 6).Select(i => Get<Button>("zhiFuButton0" + i).interactable));
    }

    [Fact]
    public void QianDao_NoNetworkHintInsteadOfPanel_ShanChuCunDangDeletesSignInSave()
    {
        string[] keys = { "QianDaoZongShu_Key", "QianDaoTianShu_Key", "QianDaoJinDu_Key", "QianDaoDengDai_Key", "QianDaoMuBiaoTime_Key", "JingYin_Key" };
        // All six keys exist before Start, so ShanChuCunDang is seen removing the five sign-in
        // keys and keeping JingYin_Key.
        foreach (string key in keys) PlayerPrefs.SetInt(key, 0);
        Start();
        Assert.Equal((false, true), (GameObject.Find("tiShiGO").activeSelf, GameObject.Find("renWuMianBianGO").activeSelf));
        Start(online: false);
        Assert.Equal((true, false), (GameObject.Find("tiShiGO").activeSelf, GameObject.Find("renWuMianBianGO").activeSelf));
        Get<QianDaoJieMian>("QianDaoJieMian").ShanChuCunDang();
        Assert.Equal(new[] { "JingYin_Key" }, keys.Where(PlayerPrefs.HasKey));
    }

    [Fact]
    public void SheZhi_HiddenButtonShows_ClicksCounted()
    {
        Start();
        Assert.False(GameObject.Find("FLButton").activeSelf);
        // Fifteen clicks on myButton reveal FLButton, and Click runs the listeners only while the
        // button is interactable and active.
        for (int a = 0; a < 15; a++) Get<Button>("myButton").Click();
        Assert.True(GameObject.Find("FLButton").activeSelf);
    }
}
