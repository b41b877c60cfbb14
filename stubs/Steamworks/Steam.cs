// Stand-in for the Steamworks.NET package (the Steam client service): SteamManager and the
// achievement calls of SteamUserStats, kept in memory for this process.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    /// <summary>
    /// Steam is initialized while a SteamManager has woken in the scene and is not destroyed. The
    /// first one is kept across scene loads; a later one does nothing.
    /// </summary>
    public class SteamManager : MonoBehaviour
    {
        private static SteamManager _instance;

        public static bool Initialized
        {
            get { return _instance != null; }
        }

        void Awake()
        {
            if (_instance != null)
            {
                return;
            }
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }

        void OnDestroy()
        {
            if (ReferenceEquals(_instance, this))
            {
                _instance = null;
            }
        }
    }

    /// <summary>
    /// Achievements of the signed-in user. Like Steam, every call fails (returns false and changes
    /// nothing) while SteamManager is not initialized.
    /// </summary>
    public static class SteamUserStats
    {
        private static readonly Dictionary<string, bool> Achievements = new Dictionary<string, bool>();

        public static bool SetAchievement(string name)
        {
            if (!SteamManager.Initialized)
            {
                return false;
            }
            Achievements[name] = true;
            return true;
        }

        public static bool ClearAchievement(string name)
        {
            if (!SteamManager.Initialized)
            {
                return false;
            }
            Achievements[name] = false;
            return true;
        }

        /// <summary>
        /// Steam would upload the changes here. In memory they are already kept.
        /// </summary>
        public static bool StoreStats()
        {
            return SteamManager.Initialized;
        }

        public static bool GetAchievement(string name, out bool achieved)
        {
            achieved = false;
            if (!SteamManager.Initialized)
            {
                return false;
            }
            Achievements.TryGetValue(name, out achieved);
            return true;
        }

        /// <summary>
        /// Stand-in only: forgets every achievement, as for a new user. Works without Steam
        /// initialized, so tests can start clean.
        /// </summary>
        public static void Reset()
        {
            Achievements.Clear();
        }
    }
}
