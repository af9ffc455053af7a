// Stand-in for the ad plug-in, not the real one: no ads are served. It keeps one interstitial at
// most, made ready by loadInterstitial and used up by showInterstitial, and prints a line for each.
namespace admob {

	public class Admob {
		static readonly Admob instance = new Admob ();
		bool interstitialReady;

		public static Admob Instance () { return instance; }

		public bool isInterstitialReady () { return interstitialReady; }

		public void loadInterstitial () {
			interstitialReady = true;
			System.Console.WriteLine ("ad: interstitial loaded");
		}

		public void showInterstitial () {
			interstitialReady = false;
			System.Console.WriteLine ("ad: interstitial shown");
		}
	}
}
