// Stand-in for the Unity engine: TextMesh Pro's text and dropdown, holding their state.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
        }

        int current;
        public List<OptionData> options = new();
        public UnityEvent<int> onValueChanged = new();
        /// <summary>The option shown in the closed dropdown, set by RefreshShownValue.</summary>
        public string captionText { get; private set; } = "";

        public int value
        {
            get => current;
            set
            {
                value = Math.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (value == current) return;
                current = value;
                RefreshShownValue();
                onValueChanged.Invoke(value);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            current = 0;
            RefreshShownValue();
        }

        public void AddOptions(List<string> texts)
        {
            // Unlike TextMesh Pro, adding options here does not refresh the caption;
            // RefreshShownValue must be called after.
            foreach (var t in texts) options.Add(new OptionData { text = t });
        }

        public void RefreshShownValue() => captionText = options.Count > 0 ? options[current].text : "";
    }
}
