// Stand-in for UnityEngine.UI (Unity engine): the controls a user works (Selectable, Button,
// Toggle, ToggleGroup, InputField, Slider, Dropdown, Scrollbar), written from the callers in src/.
// They hold their state and raise their events as Unity does. The host plays the user:
// a tap is button.onClick.Invoke() (on an interactable, active button), typing is setting
// inputField.text, switching is setting toggle.isOn, moving a slider is setting slider.value.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();

        private bool m_IsOn;
        private ToggleGroup m_Group;

        // As in Unity, a toggle belongs to its group while it is active and enabled.
        private void OnEnable()
        {
            Join();
        }

        private void OnDisable()
        {
            Leave();
        }

        private void Join()
        {
            if (m_Group == null || m_Group.toggles.Contains(this))
            {
                return;
            }
            m_Group.toggles.Add(this);
            if (m_IsOn)
            {
                m_Group.NotifyToggleOn(this);
            }
        }

        private void Leave()
        {
            if (m_Group != null)
            {
                m_Group.toggles.Remove(this);
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                // A group that does not allow switching off keeps its last toggle on.
                if (!value && m_Group != null && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this))
                {
                    return;
                }
                m_IsOn = value;
                if (value && m_Group != null)
                {
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public bool allowSwitchOff { get; }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in toggles.ToArray())
            {
                if (other != toggle && other.isOn)
                {
                    other.isOn = false;
                }
            }
        }

        internal bool AnyOtherOn(Toggle toggle)
        {
            foreach (Toggle other in toggles)
            {
                if (other != toggle && other.isOn)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class InputField : Selectable
    {
        private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private SliderEvent m_OnValueChanged = new SliderEvent();
        private float m_Value;
        private float m_MinValue;
        private float m_MaxValue = 1f;

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = System.Math.Max(m_MinValue, System.Math.Min(m_MaxValue, value));
                if (v == m_Value)
                {
                    return;
                }
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        private DropdownEvent m_OnValueChanged = new DropdownEvent();
        private int m_Value;

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        // The option list lives in the art, which the stand-in has not got: the value is kept as set.
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value)
                {
                    return;
                }
                m_Value = value;
                m_OnValueChanged.Invoke(value);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = System.Math.Max(0f, System.Math.Min(1f, value)); }
        }
    }
}
