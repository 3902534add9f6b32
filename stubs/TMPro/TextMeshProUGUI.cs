// Stand-in for TextMeshPro (TMPro): a UI text. Written for this project, not TextMeshPro's code.
namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.UI.Graphic
	{
		public string text;
	}
}
