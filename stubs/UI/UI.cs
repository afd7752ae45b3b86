// Stand-in for the UnityEngine.UI namespace: three scripts import it but use none of its types.
namespace UnityEngine.UI
{
    internal static class Namespace { }
}
