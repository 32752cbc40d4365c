// Stand-in for Unity's small services and components: Time, Debug, Input/KeyCode, Screen, Application, attributes,
// AudioSource, Animator, ParticleSystem, UnityException and the AndroidJava bridge (resolved in the AndroidSdk assembly).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityHost;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.s_TimeScale / 60f; } }
        public static float fixedDeltaTime { get { return 1f / 60f; } }
        public static float unscaledDeltaTime { get { return 1f / 60f; } }
        public static float time { get { return (float)Engine.s_Time; } }
        public static int frameCount { get { return Engine.FrameCount; } }
        public static float timeScale { get { return Engine.s_TimeScale; } set { Engine.s_TimeScale = value; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void LogException(Exception e) { Engine.LogException(e); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }
    }

    public static class Screen
    {
        public static int width { get { return 750; } }
        public static int height { get { return 1334; } }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static string persistentDataPath { get { return Engine.SaveFolder; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static int targetFrameRate { get; set; }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Playing;
        int m_StartFrame;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;

        public void Play()
        {
            m_Playing = m_Clip != null;
            m_StartFrame = Engine.FrameCount;
        }

        public void Stop() { m_Playing = false; }

        // 音频按真实时间播放（不受 timeScale 影响）；非循环的在片长过后停止
        public bool isPlaying
        {
            get
            {
                if (m_Playing && !loop && (Engine.FrameCount - m_StartFrame) / 60f >= m_Clip.length)
                    m_Playing = false;
                return m_Playing;
            }
        }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        // 记录（供宿主查看）：最后一次 SetTrigger 的名字、最后一次 Play 的状态
        public string lastTrigger { get; private set; }
        public string playedState { get; private set; }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            Engine.RaiseTriggered(this, name);
        }

        public void Play(string stateName) { playedState = stateName; }
        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        internal AndroidJavaObject() { }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type m_Type;

        public AndroidJavaClass(string className)
        {
            m_Type = Type.GetType(className + ", AndroidSdk");
            if (m_Type == null)
                throw new UnityException("AndroidJavaClass " + className + " is not available on this platform.");
        }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo f = m_Type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (f != null)
                return (T)f.GetValue(null);
            return (T)m_Type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            foreach (MethodInfo m in m_Type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    try
                    {
                        m.Invoke(null, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        throw e.InnerException;
                    }
                    return;
                }
            }
            throw new UnityException("No static method " + methodName + " in " + m_Type.FullName);
        }
    }
}
