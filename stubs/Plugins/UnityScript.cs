// Stand-in for the UnityScript runtime (UnityScript.Lang.dll). The game's files only have
// `using UnityScript.Lang;` and call none of its members; a namespace exists for another
// assembly only through a type in it, so the runtime's builtins class is here, empty.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
	}
}
