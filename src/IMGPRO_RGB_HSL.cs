/*
 * Converts packed 0xRRGGBB images to hue, saturation and lightness planes and back. RGB_to_HSL
 * fills Hs with degrees from 0 to under 360 and fills Ss and Ls with values from 0 to 1, and
 * HSL_to_RGB rebuilds a packed image from three such planes.
 */
using UnityEngine;

public class IMGPRO_RGB_HSL
{
	public float[,] Hs;
	public float[,] Ss;
	public float[,] Ls;
	
	public void RGB_to_HSL (int[,] colorIMG, int height, int width)
	{
		Hs = new float[height, width];
		Ss = new float[height, width];
		Ls = new float[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				int c = colorIMG [i, j];
				float r = (c >> 16 & 255) / 255f;
				float g = (c >> 8 & 255) / 255f;
				float b = (c & 255) / 255f;
				float max = System.Math.Max (r, System.Math.Max (g, b));
				float min = System.Math.Min (r, System.Math.Min (g, b));
				float d = max - min;
				float h = 0;
				float s = 0;
				
				// Greys have no hue or saturation.
				if (d > 0)
				{
					// Saturation is the chroma divided by the largest chroma possible at this
					// lightness. For example, r 1, g 0.5 and b 0 give d 1 and max+min 1, so s is 1
					// and the hue works out to 30.
					s = d / (1 - System.Math.Abs (max + min - 1));
					if (max == r)
					{
						h = (g - b) / d;
					}
					else if (max == g)
					{
						h = 2 + (b - r) / d;
					}
					else
					{
						h = 4 + (r - g) / d;
					}
					h *= 60;
					if (h < 0)
					{
						h += 360;
					}
				}
				Hs [i, j] = h;
				Ss [i, j] = s;
				Ls [i, j] = (max + min) / 2;
			}
		}
	}
	
	public int[,] HSL_to_RGB (float[,] inHs, float[,] inSs, float[,] inLs, int height, int width)
	{
		int[,] outimg = new int[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				float h = inHs [i, j];
				float s = inSs [i, j];
				float l = inLs [i, j];
				outimg [i, j] = channel (h, s, l, 0) << 16 | channel (h, s, l, 8) << 8 | channel (h, s, l, 4);
			}
		}
		return outimg;
	}
	
	// One channel of HSL to RGB: n is 0 for red, 8 for green, 4 for blue.
	private int channel (float h, float s, float l, int n)
	{
		// k places the hue on a 12-step wheel shifted per channel. For red at h 30, s 1 and l 0.5,
		// k is 1 and the inner min is -2, clamped to -1, so v is l + a, which is 1 and becomes
		// 255.
		float k = (n + h / 30) % 12;
		float a = s * System.Math.Min (l, 1 - l);
		float v = l - a * System.Math.Max (-1, System.Math.Min (System.Math.Min (k - 3, 9 - k), 1));
		return (int)(v * 255 + 0.5f);
	}
}
