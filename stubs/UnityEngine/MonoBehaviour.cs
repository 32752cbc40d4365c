// Stand-in for Unity's MonoBehaviour (messages found by name, coroutines by name, InvokeRepeating) and yield types.
using System;
using System.Collections;
using UnityHost;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal Action m_Awake, m_Start, m_Update, m_FixedUpdate, m_OnEnable, m_OnDisable;
        internal bool m_Awoken, m_Started, m_EnableCalled;

        // Awake（第一次）再 OnEnable
        internal void Activate()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Engine.Call(m_Awake);
            }
            if (m_Enabled && !m_EnableCalled && !m_Destroyed && m_GameObject.m_Live)
            {
                m_EnableCalled = true;
                Engine.Call(m_OnEnable);
            }
        }

        // 物体失活或销毁：协程停止，再 OnDisable
        internal void Deactivate()
        {
            Engine.StopRoutines(this);
            if (m_EnableCalled)
            {
                m_EnableCalled = false;
                Engine.Call(m_OnDisable);
            }
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.StartRoutine(this, (IEnumerator)Engine.FindMethod(GetType(), methodName, 0).Invoke(this, null));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, Engine.FindMethod(GetType(), methodName, 0).CreateDelegate<Action>(this), time, repeatRate);
        }

        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class WaitForSeconds
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal double m_ResumeTime;
        internal int m_ResumeFrame;
        internal bool m_Done;
    }

    /// <summary>
    /// An empty class in this stub, whereas Unity's AsyncOperation exposes isDone, progress and
    /// related members.
    /// </summary>
    public class AsyncOperation { }
}
