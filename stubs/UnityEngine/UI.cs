// Stand-in for the Unity engine's UI (UnityEngine.UI): the widgets keep their values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// The value is stored as given, where Unity clamps a slider's value to its range, 0 to 1
        /// by default.
        /// </summary>
        public float value;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public Image image => GetComponent<Image>();
        internal override void Cloned() => onClick = new ButtonClickedEvent();
    }
}
