using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PlayerData
{
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredString playerName;
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt playerXingBie;
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt playerTouXiang;
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredString touXiangKey;
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredString playerMiMa;
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredString miMaKey;
    private static PlayerData _instance;

    private CodeStage.AntiCheat.ObscuredTypes.ObscuredString nameKey = "PlayerName_NewKey";
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredString xingBieKey = "PlayerXingBie_NewKey";

    public CodeStage.AntiCheat.ObscuredTypes.ObscuredString PlayerName
    {
        get
        {
            return playerName;
        }
    }

    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt PlayerXingBie
    {
        get
        {
            return playerXingBie;
        }
    }

    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt PlayerTouXiang
    {
        get
        {
            return playerTouXiang;
        }
    }
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredString PlayerMiMa
    {
        get
        {
            return playerMiMa;
        }
    }
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredString PlayerKey
    {
        get
        {
            return playerName + playerXingBie;
        }
    }

    private PlayerData()
    {

    }

    public bool SetPlayerName(string n)
    {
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
