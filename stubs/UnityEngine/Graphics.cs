// Stand-in for the Unity engine's textures, sprites, renderers and Resources.
// Resources reads Resources/<path>.png beside the program, decoded with StbImageSharp.
using System;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    // Pixels row by row from the bottom left; reads and writes clamp to the edges.
    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[Index(x, y)] = color;
        }

        /// <summary>
        /// Does nothing here, as SetPixel already changes what GetPixel reads; Unity needs Apply to
        /// upload the changes for drawing.
        /// </summary>
        public void Apply()
        {
        }

        int Index(int x, int y)
        {
            return Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1);
        }

        internal override Object Clone()
        {
            var copy = (Texture2D)base.Clone();
            copy.pixels = (Color[])pixels.Clone();
            return copy;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Rect textureRect;

        /// <summary>
        /// The pivot is dropped in this stub; Unity keeps it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, textureRect = rect };
        }
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public static class Resources
    {
        // A Texture2D or a Sprite over the whole texture, named by the path; null when there is no such file.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
            var texture = new Texture2D(image.Width, image.Height) { name = path };
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                    byte[] d = image.Data;
                    texture.SetPixel(x, y, new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f));
                }
            }
            if (typeof(T) != typeof(Sprite))
                return texture as T;
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, image.Width, image.Height), new Vector2(0.5f, 0.5f));
            sprite.name = path;
            return sprite as T;
        }
    }
}
