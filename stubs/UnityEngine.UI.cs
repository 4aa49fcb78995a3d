// Stand-in for Unity's UI package (UnityEngine.UI): Text, Image and Button, each printing its
// visible changes on standard output.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        private string wenBen = "";
        private Color yanSe = Color.white;

        public string text
        {
            get { return wenBen; }
            set { if (value != wenBen) { wenBen = value; Show(this, "text \"" + value + "\""); } }
        }

        public Color color
        {
            get { return yanSe; }
            set { if (!value.Equals(yanSe)) { yanSe = value; Show(this, "color " + value); } }
        }
    }

    public class Image : Component
    {
        private Sprite tu;
        private Color yanSe = Color.white;

        public Sprite sprite
        {
            get { return tu; }
            set { if (value != tu) { tu = value; Show(this, "sprite " + value); } }
        }

        public Color color
        {
            get { return yanSe; }
            set { if (!value.Equals(yanSe)) { yanSe = value; Show(this, "color " + value); } }
        }
    }

    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            private Action listeners;
            public void AddListener(Action call) { listeners += call; }
            public void Invoke() { listeners?.Invoke(); }
        }

        private bool keDian = true;
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public bool interactable
        {
            get { return keDian; }
            set { if (value != keDian) { keDian = value; Show(this, "interactable " + value); } }
        }

        // A player's click: nothing happens while the button is not interactable.
        public void Click()
        {
            // Here Click checks only the activeSelf of its own GameObject, while Unity's Button
            // also needs its parents active and the component enabled before onClick runs.
            if (keDian && gameObject.activeSelf) onClick.Invoke();
        }
    }
}
