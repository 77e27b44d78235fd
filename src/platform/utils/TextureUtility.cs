using UnityEngine;

namespace com.avalon.platform.utils
{
    public static class TextureUtility
    {
        /// <summary>
        /// Scales the texture in place to width x height by point sampling: each new pixel takes the
        /// colour of the source pixel it falls on.
        /// </summary>
        public static void ScalePoint(Texture2D tex, int width, int height)
        {
            int sourceWidth = tex.width;
            int sourceHeight = tex.height;
            Color[] pixels = new Color[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // The centre of the source pixel, so bilinear sampling returns that pixel as it is.
                    float u = (x * sourceWidth / width + 0.5f) / sourceWidth;
                    float v = (y * sourceHeight / height + 0.5f) / sourceHeight;
                    pixels[y * width + x] = tex.GetPixelBilinear(u, v);
                }
            }

            tex.Resize(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    tex.SetPixel(x, y, pixels[y * width + x]);
                }
            }
            tex.Apply();
        }
    }
}
