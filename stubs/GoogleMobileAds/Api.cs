// Stand-in for the Google Mobile Ads SDK: no ad is fetched; a banner request and its removal are only printed.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize (320, 50);
		private readonly int width, height;

		private AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}

		public override string ToString () { return width + "x" + height; }
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView {
		private readonly string adUnitId;
		private readonly AdSize adSize;
		private readonly AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		/// <summary>
		/// The request is ignored, and unlike the SDK, no loaded or failed event is ever raised.
		/// </summary>
		public void LoadAd (AdRequest request) {
			Console.WriteLine ("ads stand-in: banner {0} ({1}) at {2} requested, nothing fetched", adUnitId, adSize, position);
		}

		public void Destroy () {
			Console.WriteLine ("ads stand-in: banner {0} destroyed", adUnitId);
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
