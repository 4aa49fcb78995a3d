/*
 * Holds the player's name and XingBie in a lazily created singleton. The setters write each value
 * to ObscuredPrefs under a fixed key at once, and Load reads them back. The constructor does
 * nothing, so the values stay empty or zero until Load or a setter runs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PlayerData
{
    private ObscuredString playerName;
    private ObscuredInt playerXingBie;
    private ObscuredInt playerTouXiang;
    private ObscuredString touXiangKey;
    private ObscuredString playerMiMa;
    private ObscuredString miMaKey;
    private static PlayerData _instance;

    private ObscuredString nameKey = "PlayerName_NewKey";
    private ObscuredString xingBieKey = "PlayerXingBie_NewKey";

    public ObscuredString PlayerName
    {
        get
        {
            return playerName;
        }
    }

    public ObscuredInt PlayerXingBie
    {
        get
        {
            return playerXingBie;
        }
    }

    public ObscuredInt PlayerTouXiang
    {
        get
        {
            return playerTouXiang;
        }
    }
    public ObscuredString PlayerMiMa
    {
        get
        {
            return playerMiMa;
        }
    }
    public ObscuredString PlayerKey
    {
        get
        {
            // Joins the name and the XingBie number as text, so "abc" and 1 give "abc1".
            return playerName + playerXingBie;
        }
    }

    private PlayerData()
    {

    }

    public bool SetPlayerName(string n)
    {
        // n must not be null, because IndexOf is called on it. An empty name or any name with a
        // space is rejected, and nothing is stored.
        if (n.IndexOf(" ") >= 0 || n == string.Empty)
        {
            return false;
        }
        playerName = n;
        ObscuredPrefs.SetString(nameKey, playerName);
        return true;
    }

    public void SetXingBie(int x)
    {
        playerXingBie = x;
        ObscuredPrefs.SetInt(xingBieKey, playerXingBie);
    }

    public void Load()
    {
        // The defaults are an empty name and 0 when no saved value exists.
        playerName = ObscuredPrefs.GetString(nameKey, string.Empty);
        playerXingBie = ObscuredPrefs.GetInt(xingBieKey, 0);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public static PlayerData GetInstance()
    {
        if (_instance == null)
        {
            _instance = new PlayerData();
        }
        return _instance;
    }
}
