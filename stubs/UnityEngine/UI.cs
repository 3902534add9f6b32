// Stand-in for Unity's UI, events and event system (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems), as far as this project calls them. Written for this project, not Unity's code.
namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private UnityAction calls;

		public void AddListener(UnityAction call) => calls += call;
		public void RemoveListener(UnityAction call) => calls -= call;
		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public Navigation navigation;
	}

	public class Button : Selectable
	{
		public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
	}

	public struct Navigation
	{
		public enum Mode { Automatic, Explicit }

		public Mode mode;
		public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public class EventSystem : MonoBehaviour
	{
		internal GameObject pointerOver;

		public static EventSystem current { get; private set; }
		public GameObject currentSelectedGameObject { get; private set; }

		/// <summary>
		/// Only records the object; Unity also sends deselect and select events to the old and new
		/// selections.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
		public bool IsPointerOverGameObject() => pointerOver && pointerOver.activeInHierarchy;

		private void OnEnable() => current = this;
	}
}
