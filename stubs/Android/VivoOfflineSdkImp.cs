// Stand-in for the Java class com.snow.cn.sdk.demo.activity.VivoOfflineSdkImp (vivo sign-in SDK bridge, not
// rebuilt): login and exit answer on the next frame; the login answer is set by the host (play/'s `signin`).
using UnityEngine;
using UnityHost;
using com.unity3d.player;

namespace com.snow.cn.sdk.demo.activity
{
    public class VivoOfflineSdkImp
    {
        public static string LoginAnswer = "success";
        public static string RoleName;

        public static void vivoInit(AndroidJavaObject activity)
        {
        }

        public static void vivoLogin(AndroidJavaObject activity, string obj, string method)
        {
            string answer = LoginAnswer;
            Engine.NextFrame(() => UnityPlayer.UnitySendMessage(obj, method, answer));
        }

        public static void vivoExit(AndroidJavaObject activity, string obj, string method)
        {
            Engine.NextFrame(() => UnityPlayer.UnitySendMessage(obj, method, "success"));
        }

        public static void vivoSetData(AndroidJavaObject activity, string roleName)
        {
            RoleName = roleName;
        }
    }
}
