// Stand-ins for the Play services types that src/Com and src/GooglePlayGames name. Nothing calls
// them, so they are empty.
namespace Com.Google.Android.Gms.Common.Api {

	public class Status { }

	public interface PendingResult<R> { }

	public interface GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats {

	public class Stats_LoadPlayerStatsResultObject { }
}

namespace GooglePlayGames.Native.PInvoke {

	// A C# namespace exists only with a type in it; nothing uses this one.
	internal static class Namespace { }
}
