// Stand-in for the engine's sound, textures and effects (UnityEngine). Not the engine: nothing is
// heard or drawn; what a player would hear or see is printed as one line ("[sound] play Radio").
// Textures hold real pixels and encode to a real PNG.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Say("play", clip);
        public void Pause() => Say("pause", clip);
        public void Stop() => Say("stop", clip);
        /// <summary>
        /// The position is ignored and the clip is printed like any other play, while Unity plays
        /// it at that point in the world.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Say("play", clip);
        static void Say(string what, AudioClip clip) => PlayerLoop.Out.WriteLine($"[sound] {what} {(clip == null ? "nothing" : clip.name)}");
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { RGB24, RGBA32 }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            Array.Fill(pixels, new Color(1, 1, 1, 1));
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>
        /// Coordinates outside the texture throw here or read from another row, while Unity clamps
        /// or repeats them by the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[y * width + x];

        /// <summary>Writes a block of colours, row by row from its lower left corner.</summary>
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (x < 0 || y < 0 || x + blockWidth > width || y + blockHeight > height)
                throw new ArgumentException("Texture rectangle is out of bounds");
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
        }

        /// <summary>The pixels are kept in memory, so there is nothing to upload.</summary>
        public void Apply() { }

        /// <summary>Copies a block of the screen, which shows nothing here: opaque black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int j = 0; j < (int)source.height && destY + j < height; j++)
                for (int i = 0; i < (int)source.width && destX + i < width; i++)
                    pixels[(destY + j) * width + destX + i] = new Color(0, 0, 0, 1);
        }

        public byte[] EncodeToPNG()
        {
            var rows = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                rows.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[y * width + x];
                    foreach (float f in new[] { c.r, c.g, c.b, c.a }) rows.WriteByte((byte)Math.Round(Math.Clamp(f, 0, 1) * 255));
                }
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) rows.WriteTo(z);
            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var word = new byte[4];
            WriteBigEndian(word, 0, (uint)data.Length);
            png.Write(word);
            var body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
            data.CopyTo(body, 4);
            png.Write(body);
            WriteBigEndian(word, 0, Crc32(body));
            png.Write(word);
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        static void WriteBigEndian(byte[] to, int at, uint value)
        {
            for (int i = 0; i < 4; i++) to[at + i] = (byte)(value >> (24 - 8 * i));
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// Rect, pivot and pixels per unit are ignored here, while Unity's sprite keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, name = texture.name };
    }

    public class Light : Component
    {
        public float intensity = 1;
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always returns a new shader, even for a name that has none, while Unity's
        /// Shader.Find returns null then.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public Material material;
        public Color startColor, endColor;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleSystem : Component
    {
        public void Play() => PlayerLoop.Out.WriteLine($"[particles] {name} play");
        public void Stop() => PlayerLoop.Out.WriteLine($"[particles] {name} stop");
        public void Clear() => PlayerLoop.Out.WriteLine($"[particles] {name} clear");
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => PlayerLoop.Out.WriteLine($"[animator] trigger {name}");
    }
}
