// Stand-in for the Java class com.unity3d.player.UnityPlayer (Unity's Android player): the activity handle
// and UnitySendMessage, which delivers through the host's by-name message.
using UnityEngine;
using UnityHost;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

        public static void UnitySendMessage(string obj, string method, string msg)
        {
            Engine.SendMessage(obj, method, msg);
        }
    }
}
