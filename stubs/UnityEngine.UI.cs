// Stand-in for Unity's UI components (UnityEngine.UI): just the fields the scripts set and read.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
		public float size = 0.2f;
	}
}
