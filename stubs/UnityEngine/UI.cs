// Stand-in of the Unity engine (UnityEngine.UI, UnityEngine.EventSystems): the UI parts the
// game's scripts use, as plain state. Not Unity's code: nothing is drawn.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount = 1;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}
