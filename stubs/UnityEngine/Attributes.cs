// A plain stand-in for Unity's UnityEngine script attributes, plus namespaces and events the scripts import.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of the inspector attributes; order sorts several on one field.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public abstract class PropertyAttribute : Attribute
	{
		public int order { get; set; }
	}

	/// <summary>Marks a non-public field as saved and copied, as a public one is.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}

	/// <summary>Names a method the editor offers in the component's menu; nothing calls it here.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public readonly string menuItem;

		public ContextMenu(string itemName)
		{
			menuItem = itemName;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class AddComponentMenu : Attribute
	{
		readonly string menu;

		public AddComponentMenu(string menuName)
		{
			menu = menuName;
		}

		public string componentMenu { get { return menu; } }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>An event with one argument that calls its listeners in the order they were added.</summary>
	[Serializable]
	public abstract class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			listeners.Add(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			listeners.Remove(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray())
				call(arg0);
		}
	}
}

// Namespaces the scripts import without using anything from them.
namespace UnityEngine.UI
{
	internal static class UINamespaceMarker
	{
	}
}

namespace UnityEngine.EventSystems
{
	internal static class EventSystemsNamespaceMarker
	{
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	internal static class GameCenterNamespaceMarker
	{
	}
}

namespace UnityEngine.Purchasing
{
	internal static class PurchasingNamespaceMarker
	{
	}
}
