// Stand-in for Steamworks.NET and its SteamManager script: plain, no Steam client here (not initialized, no DLC) unless a test says so.
using System.Collections.Generic;
using UnityEngine;

// Only the tests may say that Steam runs or owns a DLC: the setters are internal to them, out of reach of the host's acts.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

public class SteamManager : MonoBehaviour
{
	static bool initialized;
	public static bool Initialized { get { return initialized; } }
	internal static void SetInitializedForTest(bool value) { initialized = value; }
}

namespace Steamworks
{
	public struct AppId_t
	{
		public uint m_AppId;
		public AppId_t(uint value) { m_AppId = value; }
	}

	public static class SteamApps
	{
		internal static HashSet<uint> installed = new HashSet<uint>();
		public static bool BIsDlcInstalled(AppId_t appID) { return SteamManager.Initialized && installed.Contains(appID.m_AppId); }
		internal static void SetDlcInstalledForTest(AppId_t appID, bool value) { if (value) installed.Add(appID.m_AppId); else installed.Remove(appID.m_AppId); }
	}

	public static class SteamUserStats
	{
		internal static Dictionary<string, int> stats = new Dictionary<string, int>();
		public static bool SetStat(string pchName, int nData) { if (!SteamManager.Initialized) return false; stats[pchName] = nData; return true; }
		public static bool StoreStats() { return SteamManager.Initialized; }
	}

	public static class SteamFriends
	{
		public static string GetPersonaName() { return SteamManager.Initialized ? "Player" : ""; }
	}
}
