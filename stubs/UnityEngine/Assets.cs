// Stand-in for Unity's Resources and the asset types: art is a blank placeholder; other assets
// come from the asset table that the Player fills.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            // A path missing from the asset table gives a blank placeholder here, unlike Unity,
            // which returns null.
            return StandIn.Assets.Find(path, systemTypeInstance) ?? StandIn.Assets.Placeholder(path, systemTypeInstance);
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance) { return StandIn.Assets.All(path, systemTypeInstance); }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        public byte[] bytes;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        /// <summary>Keeps the bytes and reads a PNG's width and height.</summary>
        public bool LoadImage(byte[] data)
        {
            bytes = data;
            // Only PNG is recognised, and only its size is read; nothing is decoded. Unity's
            // LoadImage also decodes JPG and fills in the pixels.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }

        public void Apply() { }

        /// <summary>Stand-in only: the native texture id an external texture was made from or updated to.</summary>
        public IntPtr StandInNativeTexture { get; private set; }

        public static Texture2D CreateExternalTexture(int width, int height, TextureFormat format, bool mipmap, bool linear, IntPtr nativeTex)
        {
            return new Texture2D(width, height) { StandInNativeTexture = nativeTex };
        }

        public void UpdateExternalTexture(IntPtr nativeTex) { StandInNativeTexture = nativeTex; }


    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        internal static Sprite Blank(string path)
        {
            Texture2D t = new Texture2D(2, 2);
            return new Sprite { texture = t, rect = new Rect(0, 0, 2, 2), name = System.IO.Path.GetFileName(path ?? "") };
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Every name gives a new shader in this stub, unlike Unity, which returns null for a
        /// shader it can't find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, object> properties = new System.Collections.Generic.Dictionary<string, object>();

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            color = source.color;
            foreach (var p in source.properties) properties[p.Key] = p.Value;
        }

        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return properties.TryGetValue(name, out object v) && v is float f ? f : 0f; }
    }

    public class Font : Object
    {
        public int fontSize { get; set; } = 16;
        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
        /// <summary>
        /// Always true here; Unity returns false for a character not yet in the font texture.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal) { info = new CharacterInfo { index = ch, size = size, style = style, advance = StandIn.Glyphs.Advance(ch, size > 0 ? size : fontSize) }; return true; }
    }
}
