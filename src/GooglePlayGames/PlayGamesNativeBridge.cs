/*
 * Declares a delegate that takes an id and a progress value and reports a success flag to a
 * callback.
 */
using UnityEngine;
using System;

using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
