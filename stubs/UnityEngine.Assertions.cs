// Stand-in for UnityEngine.Assertions: src/ only imports the namespace, so it holds one empty type.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}
