// The start. It plays Unity's part and no more: builds the scene in code, sets the serialized
// fields as a scene file would, runs the frames and takes the player's clicks as typed lines.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// DeclaredOnly limits each lookup to one class, so the loops below walk BaseType themselves.
    /// NonPublic reaches the private serialized fields.
    /// </summary>
    private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>
    /// A time server starts only when TIME_URL is unset, and its address is stored in that variable
    /// for TimeGetter; the server stops when Main returns. Run(0) wakes and starts the components
    /// of active objects without running a frame, so their Awake and Start calls happen before the
    /// first typed line.
    /// </summary>
    public static void Main()
    {
        using TimeServer server = Environment.GetEnvironmentVariable("TIME_URL") == null ? new TimeServer() : null;
        if (server != null) Environment.SetEnvironmentVariable("TIME_URL", server.Url);
        BuildScene();
        FrameLoop.Run(0);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            // Each line runs on its own. An exception is printed, using the inner one when
            // reflection wrapped it, and reading goes on.
            try { Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); }
        }
    }

    /// <summary>Builds the game's scene and registers the scene Level_ZuoBi.</summary>
    public static void BuildScene()
    {
        // Console output is discarded while the scene is built, and the saved writer is put back
        // at the end.
        TextWriter screen = Console.Out;
        Console.SetOut(TextWriter.Null);
        // Loading Level_ZuoBi later rebuilds it from this lambda, which adds only a ZuoBi object.
        SceneManager.Register("Level_ZuoBi", () => Add<ZuoBi>("ZuoBi"));
        Add<MusicManager>("MusicManager");
        Add<XuanZeGuanKa>("XuanZeGuanKa");
        // Four pets, one per rarity. Only leiLong is the GaoJi type, which Pet makes mergeable
        // instead of catchable, and its merge needs huoHu, shuiLing and the values set below.
        ChongWuClass huoHu = Pet<ChongWuClass>("ChongWu_HuoHu", XiYouDu.PuTong, ShuXing.Huo, "火狐", "炎狐", "九尾炎狐");
        ChongWuClass shuiLing = Pet<ChongWuClass>("ChongWu_ShuiLing", XiYouDu.XiYou, ShuXing.Shui, "水灵", "水精灵", "海之灵");
        ChongWuClass fengYing = Pet<ChongWuClass>("ChongWu_FengYing", XiYouDu.ShiShi, ShuXing.Feng, "风鹰", "疾风鹰", "风暴鹰");
        ChongWuClass leiLong = Pet<ChongWuClass_GaoJi>("ChongWu_LeiLong", XiYouDu.ChuanShuo, ShuXing.Guang, "雷龙", "雷霆龙", "雷神龙");
        Set(leiLong, "needChongWu", new[] { huoHu, shuiLing });
        Set(leiLong, "heChengNeedZuanShi", 500);
        Set(leiLong, "heChengNeedJinHuaShi", 5);
        // ChongWuPool gets all four pets in this order, and its Start loads each one.
        Set(Add<ChongWuPool>("ChongWuPool"), "chongWus", new[] { huoHu, shuiLing, fengYing, leiLong });

        ChongWuManager manager = Add<ChongWuManager>("ChongWuManager");
        HRController hRController = Add<HRController>("HRController");
        HRSlider hRSlider = Add<HRSlider>("HRSlider");
        // Add leaves MonoBehaviour fields empty, so the manager and the controller are linked here
        // by hand and share one HRSlider.
        Set(manager, "hRController", hRController);
        Set(manager, "hRSlider", hRSlider);
        Set(hRController, "chongWuManager", manager);
        Set(hRController, "hRSlider", hRSlider);
        ((GameObject)Get(manager, "jieSuanUI")).AddComponent<Animator>();
        // Objects that Add created for fields carry the field's name, so these are found by name
        // and switched off before the first frame runs.
        foreach (string hidden in new[] { "xinShouTiShi", "zhuaBuUI", "jieSuanUI", "tiShiText", "tiShiText_01" })
            GameObject.Find(hidden).SetActive(false);

        Add<ChongWuIcon>("ChongWuIcon");
        Set(Add<ChongWuJiaoXue>("ChongWuJiaoXue"), "neiRong", new[] { new GameObject("neiRong01"), new GameObject("neiRong02"), new GameObject("neiRong03") });
        Add<GouMaiAnNiu>("GouMaiAnNiu");
        Add<QianDaoJieMian>("QianDaoJieMian");
        Add<SheZhiUI>("SheZhiUI");
        GameObject.Find("FLButton").SetActive(false);
        Add<Pool>("Pool");
        Add<GuanKaYuLanUI>("GuanKaYuLanUI");
        Add<ShuChuData>("ShuChuData");
        Console.SetOut(screen);
    }

    // A pet: three stage names, and hp, costs and bonuses that grow with its rarity.
    private static T Pet<T>(string name, XiYouDu xiYouDu, ShuXing shuXing, params string[] names) where T : ChongWuClass
    {
        T c = Add<T>(name);
        // k grows with rarity, from PuTong 1 up to ChuanShuo 4, and scales each stat. For example,
        // leiLong (k 4) gets hp 40, needMuCai 400, needZuanShi 200 and hPUp 80.
        int k = (int)xiYouDu + 1;
        bool heCheng = typeof(T) == typeof(ChongWuClass_GaoJi);
        Set(c, "chongWuname", names);
        // Substring(8) drops the prefix ChongWu_, so ChongWu_HuoHu gives TuJian_HuoHu.
        Set(c, "chongWuHuaShi", "TuJian_" + name.Substring(8));
        Set(c, "isKeZhuaBool", !heCheng);
        Set(c, "isHeChengBool", heCheng);
        Set(c, "xiYouDu", xiYouDu);
        Set(c, "shuXing", shuXing);
        Set(c, "hp", 10 * k);
        Set(c, "levelMax", 20);
        Set(c, "needEXP", 10L * k);
        Set(c, "needMuCai", 100L * k);
        Set(c, "needKuangShi", 50L * k);
        Set(c, "needSiLiao", 3 * k);
        Set(c, "needZuanShi", 50 * k);
        Set(c, "damegeUp", 5L * k);
        Set(c, "hPUp", 20L * k);
        return c;
    }

    // A component on a new GameObject, each of its empty serialized references a new object named
    // after its field, as a scene file would hold them.
    private static T Add<T>(string name) where T : Component
    {
        T c = new GameObject(name).AddComponent<T>();
        for (Type t = typeof(T); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(Flags))
            {
                Type ft = f.FieldType;
                // A field is filled only when it is serialized (public or marked SerializeField),
                // still null, and a UnityEngine.Object that is not a MonoBehaviour.
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null
                    || !typeof(UnityEngine.Object).IsAssignableFrom(ft) || typeof(MonoBehaviour).IsAssignableFrom(ft)) continue;
                // A GameObject field gets a bare object, a component field gets a new object
                // carrying that component, and any other type is built with its parameterless
                // constructor.
                UnityEngine.Object o = ft == typeof(GameObject) ? new GameObject(f.Name)
                    : typeof(Component).IsAssignableFrom(ft) ? new GameObject(f.Name).AddComponent(ft)
                    : (UnityEngine.Object)Activator.CreateInstance(ft);
                o.name = f.Name;
                f.SetValue(c, o);
            }
        return c;
    }

    private static FieldInfo Field(object o, string name)
    {
        // The search climbs base classes until one declares the name, so private fields of a base
        // class are reached too.
        for (Type t = o.GetType(); ; t = t.BaseType)
            if (t.GetField(name, Flags) is FieldInfo f) return f;
    }

    private static void Set(object o, string name, object value) { Field(o, name).SetValue(o, value); }

    private static object Get(object o, string name) { return Field(o, name).GetValue(o); }

    // One typed line: "wait <seconds>", "<GameObject> click", or "<GameObject or class> <Method> [argument]".
    private static void Do(string[] w)
    {
        if (w.Length == 0) return;
        if (w[0] == "wait")
        {
            // Frames run at the default step of 0.05 s, so wait 1 runs 20 frames.
            FrameLoop.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
            return;
        }
        GameObject go = GameObject.Find(w[0]);
        // The word click counts as a button press only when the name is a GameObject and nothing
        // follows it. The object needs a Button.
        if (go != null && w.Length == 2 && w[1] == "click")
        {
            go.GetComponent<UnityEngine.UI.Button>().Click();
            return;
        }
        // The targets are the object's components and then the GameObject itself. A word that
        // names no object is tried as a singleton class.
        object[] targets = go != null ? go.GetComponents<Component>().Append<object>(go).ToArray() : Singleton(w[0]);
        if (targets == null)
        {
            Console.WriteLine("no GameObject or class named " + w[0]);
            return;
        }
        foreach (object target in targets)
        {
            // The first public method, inherited ones included, whose name and parameter count
            // match is used. Overloads with the same count are not told apart.
            MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == w[1] && x.GetParameters().Length == w.Length - 2);
            PropertyInfo p = w.Length == 2 ? target.GetType().GetProperty(w[1]) : null;
            if (m == null && p == null) continue;
            object result = m != null
                ? m.Invoke(target, w.Skip(2).Select((a, i) => Arg(a, m.GetParameters()[i].ParameterType)).ToArray())
                : p.GetValue(target);
            // A method that returns void prints nothing; any other result, or a property value, is
            // printed after =.
            if (m == null || m.ReturnType != typeof(void)) Console.WriteLine("= " + Show(result));
            return;
        }
        Console.WriteLine(w[0] + " has no method " + w[1] + " taking " + (w.Length - 2) + " argument(s)");
    }

    // The plain singletons: PlayerData, PlayerDataModel, ShengMingShuDate, GuangGaoCiShu, TimeGetter.
    private static object[] Singleton(string name)
    {
        Type t = typeof(PlayerData).Assembly.GetType(name);
        // The three accessor spellings are tried in this order, and the first member found is
        // used, whether it is a method or a property.
        MemberInfo m = t?.GetMember("GetInstance").Concat(t.GetMember("GetIntance")).Concat(t.GetMember("Instance")).FirstOrDefault();
        object s = m is MethodInfo mi ? mi.Invoke(null, null) : (m as PropertyInfo)?.GetValue(null);
        // An unknown type, missing members, or a null instance all give null, which Do reports as
        // no such name.
        return s == null ? null : new[] { s };
    }

    // A number, a word, or another GameObject's name, passed as its component of the parameter's type.
    private static object Arg(string a, Type type)
    {
        // A GameObject or component parameter takes an object's name. Other types are parsed with
        // the invariant culture, so 0.5 needs a dot.
        if (type == typeof(GameObject)) return GameObject.Find(a);
        if (typeof(Component).IsAssignableFrom(type)) return GameObject.Find(a).GetComponent(type);
        return Convert.ChangeType(a, type, CultureInfo.InvariantCulture);
    }

    private static string Show(object o)
    {
        if (o is IEnumerable list && !(o is string)) return "[" + string.Join(", ", list.Cast<object>()) + "]";
        return o == null ? "null" : o.ToString();
    }
}
