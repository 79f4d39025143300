// Stand-in for Unity's KeyCode: the keys the scripts name.
namespace UnityEngine
{
	public enum KeyCode { None, Space, T, X, Z, UpArrow, DownArrow, RightArrow, LeftArrow }
}
