// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: src/ only
// imports the namespace, so it holds one empty type.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}
