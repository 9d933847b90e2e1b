// Stand-in for the engine's UI (UnityEngine.UI.Graphic, RawImage, Text) and UnityEngine.Events:
// plain UI that keeps what is set on it and draws nothing; UnityEvent calls its listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : Behaviour
    {
        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>The nearest canvas above the element.</summary>
        public Canvas canvas => GetComponentInParent<Canvas>();
    }

    public sealed class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public sealed class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
    }
}

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        readonly List<Action> _listeners = new List<Action>();

        /// <summary>What a scene would wire up in the inspector.</summary>
        public void AddListener(Action call) => _listeners.Add(call);

        public void Invoke()
        {
            foreach (var l in _listeners.ToArray()) l();
        }
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert { }
}
