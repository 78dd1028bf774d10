// Stand-in for the engine's UI package (UnityEngine.UI): a label's text and a button's click event.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>
    /// Unlike Unity's Button, this stub has no interactable check; Invoke runs every listener.
    /// </summary>
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();

            public void AddListener(Action listener)
            {
                listeners.Add(listener);
            }

            public void RemoveAllListeners()
            {
                listeners.Clear();
            }

            public void Invoke()
            {
                foreach (Action listener in listeners.ToArray())
                {
                    listener();
                }
            }
        }
    }
}
