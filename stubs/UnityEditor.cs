// Stand-in for Unity's editor API (UnityEditor): the editor scripts only import the namespace.
namespace UnityEditor
{
	internal static class EditorNamespace { }
}
