// Stand-in for TextMesh Pro (TMPro): the dropdown and the input field, holding their options, value and text
// and raising their events; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text) { this.text = text; }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        int current;

        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        public int value { get { return current; } set { Set(value, true); } }

        public void SetValueWithoutNotify(int input) { Set(input, false); }

        // The value is kept to an option's index; onValueChanged is raised only when it changes.
        void Set(int input, bool notify)
        {
            int v = options.Count > 0 ? Mathf.Clamp(input, 0, options.Count - 1) : input;
            if (current == v) return;
            current = v;
            if (notify) onValueChanged.Invoke(v);
        }
    }

    public class TMP_InputField : Selectable
    {
        string value = "";

        public string text { get { return value; } set { this.value = value ?? ""; } }
    }
}
