// Stand-in for the Unity engine's MonoBehaviour: message state, Invoke by name on scaled time, and coroutines with their yield instructions.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool onEnabled;
		internal bool started;
		internal bool held;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Invocation { owner = this, name = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Host.Method(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object routine = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return Begin((IEnumerator)routine, methodName);
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine, name = methodName };
			if (!Host.Live(gameObject))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				c.done = true;
				return c;
			}
			c.stack.Push(routine);
			Host.coroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopCoroutine(string methodName) { Stop(methodName, null); }

		public void StopCoroutine(IEnumerator routine) { Stop(null, routine); }

		public void StopAllCoroutines() { Stop(null, null); }

		void Stop(string methodName, IEnumerator routine)
		{
			foreach (Coroutine c in Host.coroutines)
				if (c.owner == this && (methodName == null || c.name == methodName) && (routine == null || c.routine == routine))
					c.done = true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float wakeTime;
		internal int frame;
		internal bool done;

		// Runs to the next yield; a yielded IEnumerator runs inline as a nested routine.
		internal void Advance()
		{
			frame = Time.frameCount;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch
				{
					done = true;
					// The exception also reaches whoever advanced the routine, the frame step or
					// StartCoroutine; Unity instead logs it and ends only the coroutine.
					throw;
				}
				if (done)
					return;
				if (!more)
				{
					stack.Pop();
					done = stack.Count == 0;
					continue;
				}
				if (top.Current is IEnumerator)
				{
					stack.Push((IEnumerator)top.Current);
					continue;
				}
				wait = top.Current;
				if (wait is WaitForSeconds)
					wakeTime = Time.time + ((WaitForSeconds)wait).seconds;
				return;
			}
		}

		internal bool Ready(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || frame == Time.frameCount)
				return false;
			if (wait is WaitForSeconds)
				return Time.time >= wakeTime;
			if (wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			if (wait is Coroutine)
				return ((Coroutine)wait).done;
			return true;
		}
	}
}
