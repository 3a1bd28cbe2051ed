using UnityEngine;

namespace Utility
{
    /// <summary>
    /// Level-wide state kept in statics, so it lasts over a scene reload: the current level, the
    /// guide arrow's target and flag, the cleared flag and the fail counter.
    /// </summary>
    public static class LevelState
    {
        public static int CurrentLevel;
        public static Vector3 pointer;
        static bool arrowNeeded;
        static bool cleared;
        static int failCounter;

        public static void makeArrowNeeded()
        {
            arrowNeeded = true;
        }

        public static void ArrowNotNeeded()
        {
            arrowNeeded = false;
        }

        public static bool isArrowNeeded()
        {
            return arrowNeeded;
        }

        public static void MakelevelCleared()
        {
            cleared = true;
        }

        public static void levelUncleared()
        {
            cleared = false;
        }

        public static bool levelCleared()
        {
            return cleared;
        }

        public static int getfailCounter()
        {
            return failCounter;
        }

        public static void increasefailCounter()
        {
            failCounter++;
        }

        public static void resetfailCounter()
        {
            failCounter = 0;
        }
    }
}
