// Stand-in for the engine's UI package (UnityEngine.UI) and its events (UnityEngine.Events): texts,
// images, buttons and input fields as plain data that the host prints. Not the engine: nothing is
// drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
        public Texture mainTexture => sprite?.texture;
    }

    public class InputField : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        // Listeners added from code are not copied by Instantiate.
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}
