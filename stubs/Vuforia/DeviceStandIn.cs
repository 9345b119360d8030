// Stand-in for the phone running Vuforia: what its camera sees. The start program says which image
// targets are in view; the AR camera (QCARBehaviour) finds and loses trackables from it.
using System.Collections.Generic;
using System.Linq;

namespace Vuforia
{
    public static class DeviceStandIn
    {
        private static readonly HashSet<string> inView = new HashSet<string>();

        /// <summary>The camera now sees target targetName. False if no loaded trackable has that name.</summary>
        public static bool Track(string targetName)
        {
            inView.Add(targetName);
            return Update(targetName);
        }

        /// <summary>The camera no longer sees target targetName. False if no loaded trackable has that name.</summary>
        public static bool Lose(string targetName)
        {
            inView.Remove(targetName);
            return Update(targetName);
        }

        /// <summary>A fresh device: nothing in view, no trackers, data sets or trackables.</summary>
        public static void Reset()
        {
            inView.Clear();
            TrackerManager.Reset();
            QCARManager.instance = new QCARManager();
            QCARBehaviour.Current = null;
        }

        /// <summary>A target built from the camera frame is in view from then on.</summary>
        internal static void PutInView(string targetName)
        {
            inView.Add(targetName);
        }

        internal static bool IsInView(string targetName)
        {
            return targetName != null && inView.Contains(targetName);
        }

        private static bool Update(string targetName)
        {
            var stateManager = TrackerManager.Instance.GetStateManager();
            stateManager.UpdateStatuses();
            return stateManager.GetTrackableBehaviours().Any(b => b.TrackableName == targetName);
        }
    }
}
