// Stand-in for the Unity engine (UnityEngine.dll): a UI text input. Setting text (cut to
// characterLimit when that is above 0) calls onValueChanged when it changes. There is no keyboard
// and no pointer focus: it is focused only by ActivateInputField (while active and interactable)
// until it is disabled, nothing types into it, and onEndEdit is only called by whoever invokes it.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] protected string m_Text = String.Empty;
        [SerializeField] int m_CharacterLimit = 0;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? String.Empty;
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit)
                    v = v.Substring(0, m_CharacterLimit);
                if (m_Text == v)
                    return;
                m_Text = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit)
                    text = m_Text.Substring(0, m_CharacterLimit);
            }
        }

        bool _m_bFocused = false;

        public bool isFocused { get { return _m_bFocused; } }

        public void ActivateInputField()
        {
            if (IsActive() && interactable)
                _m_bFocused = true;
        }

        void OnDisable()
        {
            _m_bFocused = false;
        }
    }
}
