// Stand-in for the Android player's Java class com.unity3d.player.UnityPlayer (a device): the
// current activity, and messages sent back to a GameObject by name.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static object currentActivity = new com.game.common.UnityMainActivity();

        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(gameObjectName);
            if (target != null)
            {
                target.SendMessage(methodName, message);
            }
        }
    }
}
