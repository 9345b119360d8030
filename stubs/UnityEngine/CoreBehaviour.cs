// Stand-in for the Unity engine: Behaviour, MonoBehaviour (coroutines, Invoke) and the yield
// instructions. The scheduler that runs them is in CoreHost.cs.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;

        /// <summary>Disabling calls OnDisable and stops Update; running coroutines go on, as in Unity.</summary>
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value)
                    return;
                enabledFlag = value;
                EngineHost.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartRoutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
            return EngineHost.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineHost.StopRoutines(this, c => c.routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineHost.StopRoutines(this, c => c == routine);
        }

        public void StopCoroutine(string methodName)
        {
            EngineHost.StopRoutines(this, c => c.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            EngineHost.StopRoutines(this, c => true);
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.AddInvocation(this, methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.AddInvocation(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            EngineHost.CancelInvocations(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.CancelInvocations(this, methodName);
        }

        public bool IsInvoking()
        {
            return EngineHost.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineHost.IsInvoking(this, methodName);
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal EngineHost.Wait wait;
        internal object waitFor;
        internal float resumeTime;
        internal int yieldFrame;
        internal bool finished;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Yielding it waits until isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; protected set; }
        public virtual float progress { get; protected set; }
    }
}
