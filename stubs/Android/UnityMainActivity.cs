// Stand-in for the game's Android activity com.game.common.UnityMainActivity, the ad service's side
// (not rebuilt): each call prints its name; a video answers through UnitySendMessage.
using UnityEngine;
using com.unity3d.player;

namespace com.game.common
{
    public class UnityMainActivity
    {
        /// <summary>The ad strategy that getGGtype answers.</summary>
        public static int ggtype = 1;
        /// <summary>The ADManager method that a shown video answers with after onVideoShow.</summary>
        public static string videoOutcome = "onVideoComplete";

        public int getGGtype()
        {
            return ggtype;
        }

        public static void showInsert() { Debug.Log("showInsert"); }
        public static void showBanner() { Debug.Log("showBanner"); }
        public static void yszc() { Debug.Log("yszc"); }
        public static void more() { Debug.Log("more"); }
        public static void exitGame() { Debug.Log("exitGame"); }
        public static void enterVivoGameCenter() { Debug.Log("enterVivoGameCenter"); }
        public static void androidToast(string text) { Debug.Log("androidToast " + text); }

        public static void showVideo()
        {
            Debug.Log("showVideo");
            UnityPlayer.UnitySendMessage("ADManager", "onVideoShow", "");
            UnityPlayer.UnitySendMessage("ADManager", videoOutcome, "");
        }
    }
}
