// Stand-in for Unity's text layout (TextGenerator, TextGenerationSettings, UICharInfo, CharacterInfo) and the text
// enums: glyphs are measured by a fixed rule instead of a font file.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public Vector2 generationExtents;
        public float scaleFactor;
    }

    /// <summary>A glyph's metrics as Font.GetCharacterInfo gives them.</summary>
    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance;
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    /// <summary>Lays a string out on one line: a character per glyph, each with its width and four vertices.</summary>
    public class TextGenerator
    {
        readonly List<UICharInfo> chars = new List<UICharInfo>();
        readonly List<UIVertex> vertList = new List<UIVertex>();

        public IList<UICharInfo> characters { get { return chars; } }
        public int characterCount { get { return chars.Count; } }
        public IList<UIVertex> verts { get { return vertList; } }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            chars.Clear();
            vertList.Clear();
            float scale = settings.scaleFactor > 0 ? settings.scaleFactor : 1f;
            float x = 0, h = settings.fontSize * scale;
            foreach (char c in str ?? "")
            {
                float w = StandIn.Glyphs.Advance(c, settings.fontSize) * scale;
                chars.Add(new UICharInfo { cursorPos = new Vector2(x, 0), charWidth = w });
                vertList.Add(new UIVertex { position = new Vector3(x, 0, 0), uv0 = new Vector2(c, 0) });
                vertList.Add(new UIVertex { position = new Vector3(x, h, 0), uv0 = new Vector2(c, 1) });
                vertList.Add(new UIVertex { position = new Vector3(x + w, h, 0), uv0 = new Vector2(c, 1) });
                vertList.Add(new UIVertex { position = new Vector3(x + w, 0, 0), uv0 = new Vector2(c, 0) });
                x += w;
            }
            return true;
        }
    }

    namespace StandIn
    {
        /// <summary>The glyph width rule of the stand-in fonts: wide (CJK, full-width) characters are as
        /// wide as the font size, every other character half of it.</summary>
        public static class Glyphs
        {
            public static int Advance(char c, int fontSize)
            {
                bool wide = (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3)
                    || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6);
                return wide ? fontSize : (fontSize + 1) / 2;
            }
        }
    }
}
