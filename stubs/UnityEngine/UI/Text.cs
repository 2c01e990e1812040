// Stand-in for the Unity engine (UnityEngine.dll): a UI text. Nothing is drawn; it holds its text,
// font size and colour. Its preferred size is worked out plainly: half the font size per narrow
// character and the whole font size per wide (CJK) one on the longest line, and the font size per
// line, rich text tags left out.
using System;
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = String.Empty;
        [SerializeField] int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? String.Empty; }
        }

        string[] _lines { get { return Regex.Replace(text ?? "", "<[^<>]*>", "").Split('\n'); } }

        public float preferredWidth
        {
            get
            {
                float max = 0f;
                foreach (string line in _lines)
                {
                    float w = 0f;
                    foreach (char c in line)
                        w += c >= 0x2E80 ? m_FontSize : m_FontSize * 0.5f;
                    max = Math.Max(max, w);
                }
                return max;
            }
        }

        public float preferredHeight { get { return _lines.Length * m_FontSize; } }
    }
}
