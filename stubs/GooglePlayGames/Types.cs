// Stand-in of the Google Play Games plugin (GooglePlayGames, Com.Google.Android.Gms): empty
// types, for the build alone.
namespace GooglePlayGames.BasicApi {

	public enum CommonStatusCodes {
	}

	public class PlayerStats {
	}
}

namespace GooglePlayGames.Native.PInvoke {

	public class PlatformConfiguration {
	}
}

namespace Com.Google.Android.Gms.Common.Api {

	public class Status {
	}

	public class PendingResult<R> {
	}

	public class GoogleApiClient {
	}
}

namespace Com.Google.Android.Gms.Games.Stats {

	public class PlayerStats {
	}

	public class Stats_LoadPlayerStatsResultObject {
	}
}
