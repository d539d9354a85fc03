// Stand-in of the Google Mobile Ads plugin (GoogleMobileAds.Api): empty types, for the build alone.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
	}

	public class AdSize {
	}

	public enum AdPosition {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
