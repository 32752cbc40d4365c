// Stand-in for the Java class com.snow.cn.sdk.demo.activity.ADUtil (ad SDK bridge, not rebuilt): records the
// ad type and answers the caller's PlayAdResult on the next frame with Answer (set by play/'s `ad`).
using UnityEngine;
using UnityHost;
using com.unity3d.player;

namespace com.snow.cn.sdk.demo.activity
{
    public class ADUtil
    {
        public static string LastType;
        public static string Answer = "success";

        public static void DealAllAD(AndroidJavaObject activity, string obj, string type)
        {
            LastType = type;
            string answer = Answer;
            Engine.NextFrame(() => UnityPlayer.UnitySendMessage(obj, "PlayAdResult", answer));
        }
    }
}
