// Stand-in for Unity's UI (UnityEngine.UI): the text and image components the scripts set; nothing
// is drawn, the example's show command prints them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
