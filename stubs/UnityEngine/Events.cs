// Stand-in for the Unity engine's events (UnityEngine.Events).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T>(T argument);

	public class UnityEvent<T>
	{
		readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();

		public void AddListener(UnityAction<T> listener) { listeners.Add(listener); }

		public void Invoke(T argument)
		{
			foreach (UnityAction<T> listener in listeners) { listener(argument); }
		}
	}
}
