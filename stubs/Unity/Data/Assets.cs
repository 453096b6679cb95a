// Stand-in for Unity's asset types src touches: Texture/Texture2D, Sprite, Font (+FontStyle,
// CharacterInfo) and Material. Nothing is drawn. A texture knows its size (read from PNG/JPEG
// headers when loaded from bytes); its pixels read as opaque white (a blank placeholder).
namespace UnityEngine
{
    public class Texture : Object
    {
        internal int w, h;
        public virtual int width => w;
        public virtual int height => h;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { w = width; h = height; }
        Texture2D() : this(4, 4) { }            // Resources.Load's blank placeholder

        public Color GetPixel(int x, int y) => Color.white;

        // Takes the size of a PNG or JPEG image (what Unity's LoadImage decodes); false otherwise.
        internal bool Load(byte[] data)
        {
            if (!ImageSize(data, out int iw, out int ih)) return false;
            w = iw; h = ih;
            return true;
        }

        static bool ImageSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d == null || d.Length < 24) return false;
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                width = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
                height = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
                return width > 0 && height > 0;
            }
            if (d[0] != 0xFF || d[1] != 0xD8) return false;
            for (int i = 2; i + 9 < d.Length;)
            {
                if (d[i] != 0xFF) { i++; continue; }
                int m = d[i + 1];
                if (m == 0xFF || m == 0x01 || (m >= 0xD0 && m <= 0xD8)) { i += m == 0xFF ? 1 : 2; continue; }
                int len = d[i + 2] << 8 | d[i + 3];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    height = d[i + 5] << 8 | d[i + 6];
                    width = d[i + 7] << 8 | d[i + 8];
                    return width > 0 && height > 0;
                }
                i += 2 + len;
            }
            return false;
        }
    }

    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Vector4 border { get; private set; }

        Sprite() { texture = new Texture2D(4, 4); }   // blank placeholder

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, new Vector4(0, 0, 0, 0));
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            if (texture == null) throw new System.ArgumentNullException(nameof(texture));
            return new Sprite { texture = texture, border = border };
        }
    }

    public enum FontStyle { Normal = 0, Bold = 1 }

    public struct CharacterInfo { }

    public sealed class Font : Object
    {
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];
        // No glyph atlas exists; the request is accepted and nothing changes.
        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
        public Material() { }
    }
}
