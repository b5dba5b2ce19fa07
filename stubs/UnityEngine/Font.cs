// Stand-in for UnityEngine.Font and FontStyle and the font members of UI Text (engine not
// available): fonts are assets compared by reference; nothing is drawn.
namespace UnityEngine
{
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	public sealed partial class Font : Object
	{
		public Font(string name) { this.name = name; }
	}
}

namespace UnityEngine.UI
{
	public partial class Text
	{
		public Font font { get; set; }
		public FontStyle fontStyle { get; set; }
	}
}
