// Stand-in for UnityEngine.AudioSource (engine not available): a component the game switches on
// and off; nothing is heard.
namespace UnityEngine
{
	public partial class AudioSource : Behaviour
	{
	}
}
