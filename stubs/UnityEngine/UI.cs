// Stand-in for Unity's UI and TextMeshPro components: plain holders of what src/ sets and reads.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class RawImage : Behaviour
    {
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }

    public class TMP_InputField : Behaviour
    {
        // The field last activated; the host focuses it at the end of the frame, as the engine does.
        internal static TMP_InputField activated;
        internal static TMP_InputField focused;
        public string text = "";

        public bool isFocused { get { return focused == this; } }

        public void ActivateInputField()
        {
            activated = this;
        }
    }

    public class TMP_Dropdown : Behaviour
    {
        public readonly List<string> options = new List<string>();
        public int value;
        public string shown;

        public void ClearOptions()
        {
            options.Clear();
        }

        public void AddOptions(List<string> options)
        {
            this.options.AddRange(options);
        }

        public void RefreshShownValue()
        {
            shown = options[value];
        }
    }
}
