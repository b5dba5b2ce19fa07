// Stand-in for UnityEngine.UI.InputField (engine not available): holds the text the player typed.
namespace UnityEngine.UI
{
	public partial class InputField : Selectable
	{
		[SerializeField] string m_Text = "";
		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}
}
