// Stand-in for the Unity engine and TextMesh Pro, not Unity: the UI image, events and the TextMesh
// Pro texts, input fields and dropdowns that src/ calls. Nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color32 color { get; set; } = new Color32(255, 255, 255, 255);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public abstract class TMP_InputValidator : UnityEngine.ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : UnityEngine.Behaviour
    {
        public string text { get; set; } = "";
        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();
        public TMP_InputValidator inputValidator { get; set; }

        /// <summary>One typed character. A validator writes the text itself, and a returned 0 rejects the character.</summary>
        public void Append(char ch)
        {
            if (inputValidator == null) text += ch;
            else
            {
                string validated = text;
                int caret = text.Length;
                if (inputValidator.Validate(ref validated, ref caret, ch) == 0) return;
                text = validated;
            }
            onValueChanged.Invoke(text);
        }
    }

    /// <summary>value is the picked index; -1 means nothing is picked and the placeholder shows.</summary>
    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public int value { get; set; }
    }
}
