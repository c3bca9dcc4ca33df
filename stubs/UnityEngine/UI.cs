// Stand-in for Unity's uGUI (not Unity's code): the members of Scrollbar and Button that the game uses.
using System;

namespace UnityEngine.UI
{
    public class Scrollbar : MonoBehaviour
    {
        public float size = 1f;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent
        {
            event Action listeners;
            public void AddListener(Action call) { listeners += call; }
            public void Invoke() { if (listeners != null) listeners(); }
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
