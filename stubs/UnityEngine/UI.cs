// Stand-in for the namespace UnityEngine.UI, which the game names in a using line only.
namespace UnityEngine.UI { internal static class Namespace { } }
