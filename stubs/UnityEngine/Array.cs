// Stand-in for UnityScript's Array, not the engine's own: an ArrayList with UnityScript's length.
namespace UnityScript.Lang;

public class Array : System.Collections.ArrayList
{
	public int length => Count;
}
