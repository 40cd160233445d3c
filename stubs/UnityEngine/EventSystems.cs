// Stand-in for UnityEngine.EventSystems: the event system component, the pointer event data the host hands to click handlers
// (Host.Click delivers them), and the pointer-click handler interface.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class EventSystem : Behaviour { }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public GameObject pointerPress { get; set; }
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}
}
