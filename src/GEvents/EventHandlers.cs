using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace GEvents
{
	/// <summary>
	/// The subscribed [EventHandler] methods, by the type of event they take.
	/// </summary>
	public static class EventHandlers
	{
		private static readonly List<KeyValuePair<object, MethodInfo>> m_handlers = new List<KeyValuePair<object, MethodInfo>>();

		public static void Subscribe(object target)
		{
			if (m_handlers.Any(h => h.Key == target))
				return;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.IsDefined(typeof(EventHandlerAttribute), true) && m.GetParameters().Length == 1)
						m_handlers.Add(new KeyValuePair<object, MethodInfo>(target, m));
		}

		public static void Unsubscribe(object target)
		{
			m_handlers.RemoveAll(h => h.Key == target);
		}

		/// <summary>
		/// Runs each handler of the event's type and returns the last answer.
		/// </summary>
		public static object Call(object ev)
		{
			Type type = ev.GetType();
			var handlers = m_handlers.Where(h => h.Value.GetParameters()[0].ParameterType == type).ToList();
			EventDescriptionAttribute description = (EventDescriptionAttribute)Attribute.GetCustomAttribute(type, typeof(EventDescriptionAttribute));
			if (handlers.Count == 0 && description != null && description.HandlerRequirement == HandlerRequirementType.Required)
				Debug.LogError("No handler for the required event " + type.Name);
			object answer = null;
			foreach (var h in handlers)
				answer = h.Value.Invoke(h.Key, new[] { ev });
			return answer;
		}
	}
}
