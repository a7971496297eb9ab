// Stand-in for Unity Ads (not Unity's code, no ad server): an ad is ready once initialized and while none
// plays; Show never answers inside itself: the ad plays for a short simulated time, prints "[ad] ...", then
// reports Finished to the options' callback.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public bool pause;
	}

	public static class Advertisement
	{
		public const float AD_SEC = 3f;

		static bool _isPlaying;

		public static bool isInitialized { get; private set; }

		static Advertisement()
		{
			EngineHost.resetting += () => {
				isInitialized = false;
				_isPlaying = false;
			};
		}

		public static void Initialize(string gameId_p, bool testMode_p)
		{
			isInitialized = true;
		}

		public static bool isReady(string zoneId_p = null)
		{
			return isInitialized && !_isPlaying;
		}

		public static void Show(string zoneId_p = null, ShowOptions options_p = null)
		{
			bool isShown = isReady(zoneId_p);
			_isPlaying |= isShown;
			GameObject go = new GameObject("Advertisement");
			Object.DontDestroyOnLoad(go);
			go.AddComponent<AdPlayer>().StartCoroutine(PlayProcess(go, zoneId_p, options_p, isShown));
		}

		static IEnumerator PlayProcess(GameObject go_p, string zoneId_p, ShowOptions options_p, bool isShown_p)
		{
			yield return null;
			if (!isShown_p) {
				Object.Destroy(go_p);
				options_p?.resultCallback?.Invoke(ShowResult.Failed);
				yield break;
			}
			Console.WriteLine("[ad] playing " + (zoneId_p ?? "default"));
			yield return new WaitForSeconds(AD_SEC);
			_isPlaying = false;
			Console.WriteLine("[ad] finished");
			Object.Destroy(go_p);
			options_p?.resultCallback?.Invoke(ShowResult.Finished);
		}

		class AdPlayer : MonoBehaviour
		{
		}
	}
}
