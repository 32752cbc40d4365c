// Stand-in for Unity's MonoBehaviour (messages found by name, coroutines by name, InvokeRepeating) and yield types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityHost;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal Action m_Awake, m_Start, m_Update, m_FixedUpdate, m_OnEnable, m_OnDisable;
        internal bool m_Awoken, m_Started, m_EnableCalled;

        internal override void OnEnabledChanged()
        {
            if (m_GameObject == null || !m_GameObject.m_Live || !m_Awoken)
                return;
            if (m_Enabled)
                Activate();
            else
                Deactivate(false);
        }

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

        internal void Deactivate(bool stopRoutines)
        {
            if (stopRoutines)
                Engine.StopRoutines(this);
            if (m_EnableCalled)
            {
                m_EnableCalled = false;
                Engine.Call(m_OnDisable);
            }
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo mi = Engine.FindMethod(GetType(), methodName, 0);
            if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Engine.StartRoutine(this, (IEnumerator)mi.Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo mi = Engine.FindMethod(GetType(), methodName, 0);
            if (mi == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            Engine.AddInvoke(this, methodName, mi.CreateDelegate<Action>(this), time, repeatRate);
        }

        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal double m_ResumeTime;
        internal int m_ResumeFrame;
        internal bool m_Done;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }
}
