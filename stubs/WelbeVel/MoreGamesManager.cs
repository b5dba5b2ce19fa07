// Stand-in for the maker's cross-promotion screen (WelbeVel.MoreGames, not available): there is
// no list of games to show, so the screen never opens and its events are never raised; the
// publisher page is only logged.
using UnityEngine;
using UnityEngine.Events;
using WelbeVel.Common;

namespace WelbeVel.MoreGames
{
	public class MoreGamesManager : Singleton<MoreGamesManager>
	{
		public UnityEvent ShowEventHandler = new UnityEvent();
		public UnityEvent CloseEventHandler = new UnityEvent();

		public void Show() { Debug.Log("MoreGames: nothing to show"); }
		public void GoToPublisherPage() { Debug.Log("MoreGames: publisher page"); }
	}
}
