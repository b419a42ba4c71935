// Stand-in for the Play Games Android binding types that src/Com names but does not hold: Status, GoogleApiClient, PendingResult, PlayerStats, Stats_LoadPlayerStatsResultObject.
namespace Com.Google.Android.Gms.Common.Api {
	public class Status { }

	public class GoogleApiClient { }

	public class PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats {
	public interface PlayerStats { }

	public class Stats_LoadPlayerStatsResultObject { }
}
