// Stand-ins for the Heyzap ads plug-in and the Android local-notification plug-in. No ad network
// or device is here: each call prints one line.
using System;
using UnityEngine;

namespace Heyzap {

	public static class HZBannerAd {
		public static void Hide () { Console.WriteLine ("Ad: banner hidden"); }
	}

	public static class HZInterstitialAd {
		public static void Show () { Console.WriteLine ("Ad: interstitial shown"); }
	}
}

public static class LocalNotification {

	public enum NotificationExecuteMode {
		Inexact
	}

	public static void SendNotification (int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode) {
		Console.WriteLine ("Notification " + id + " due in " + delay + " s: " + title + " - " + message);
	}
}
