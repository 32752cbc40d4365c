// Stand-in for Unity's small services and components: Time, Debug, Input/KeyCode, Screen, Application, attributes,
// AudioSource, Animator, ParticleSystem, UnityException and the AndroidJava bridge (resolved in the AndroidSdk assembly).
using System;
using UnityHost;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// A fixed step of timeScale / 60, so a scale of 1 gives about 0.0167 and 0 gives 0;
        /// Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.s_TimeScale / 60f; } }
        public static float time { get { return (float)Engine.s_Time; } }
        public static float timeScale { get { return Engine.s_TimeScale; } set { Engine.s_TimeScale = value; } }
    }

    public static class Debug
    {
        // 日志无处可去（宿主不显示）
        public static void Log(object message) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    // 游戏只读这三个键
    public enum KeyCode { Escape = 27, O = 111, P = 112 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size; Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 750; } }
        public static int height { get { return 1334; } }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional }

    public static class Application
    {
        public static string persistentDataPath { get { return Engine.SaveFolder; } }
        /// <summary>
        /// Always Simplified Chinese; Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static int targetFrameRate { get; set; }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    // 不限用途（游戏把它用在一个方法上，S7:7）
    public sealed class HideInInspector : Attribute { }

    public sealed class SerializeField : Attribute { }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }

        public void Play() { m_Playing = clip != null; }
        public void Stop() { m_Playing = false; }

        // 片长都是 0：不循环的一开始就已放完
        public bool isPlaying { get { return m_Playing && loop; } }
    }

    // 动画片段由宿主订阅 Engine.Triggered 来演
    public sealed class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetTrigger(string name) { Engine.RaiseTriggered(this, name); }
        public void Play(string stateName) { }
        public void SetBool(string name, bool value) { }
    }

    public sealed class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        // 没有 Java 引用可放
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type m_Type;

        // 找不到这个类时抛出（同 Android 之外的 Unity）
        public AndroidJavaClass(string className) : base(className)
        {
            m_Type = Type.GetType(className + ", AndroidSdk", true);
        }

        public T GetStatic<T>(string fieldName) { return (T)m_Type.GetField(fieldName).GetValue(null); }

        public void CallStatic(string methodName, params object[] args) { m_Type.GetMethod(methodName).Invoke(null, args); }
    }
}
