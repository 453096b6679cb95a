// Stand-in for Unity's text layout results: TextGenerator, UICharInfo, UILineInfo (and TextAnchor).
// A simple model, filled by Text through StandInLayout(text, fontSize) (a stand-in member): one
// line per '\n'-separated part, one UICharInfo per character (each fontSize * 0.5 wide, '\n' none, cursorPos
// advancing along its line, lines fontSize apart going down).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
    }

    public sealed class TextGenerator
    {
        readonly List<UILineInfo> m_lines = new List<UILineInfo>();
        readonly List<UICharInfo> m_chars = new List<UICharInfo>();

        public IList<UILineInfo> lines => m_lines;
        public int lineCount => m_lines.Count;
        public UICharInfo[] GetCharactersArray() => m_chars.ToArray();

        internal void StandInLayout(string text, int fontSize)
        {
            m_lines.Clear(); m_chars.Clear();
            text ??= "";
            float w = fontSize * 0.5f, x = 0f, y = 0f;
            m_lines.Add(new UILineInfo { startCharIdx = 0 });
            for (int i = 0; i < text.Length; i++)
            {
                float cw = text[i] == '\n' ? 0f : w;
                m_chars.Add(new UICharInfo { cursorPos = new Vector2(x, y), charWidth = cw });
                x += cw;
                if (text[i] == '\n')
                {
                    x = 0f; y -= fontSize;
                    m_lines.Add(new UILineInfo { startCharIdx = i + 1 });
                }
            }
        }
    }
}
