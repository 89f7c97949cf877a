#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))


using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;


namespace GooglePlayGames
{
    internal interface IClientImpl
	{
		PlatformConfiguration CreatePlatformConfiguration();
		TokenClient CreateTokenClient(string playerId, bool reset);
		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

	}
}
#endif
