/*
 * Moves pixels between a Texture2D and a packed 0xRRGGBB int array indexed [y, x], rounding each 0
 * to 1 channel to 0 to 255. Alpha is dropped on the way in and set to 1 on the way back.
 */
using UnityEngine;

public class IMGPRO_texture2D_convertor
{
	public int[,] Texture2D_to_IntArray (Texture2D inImg)
	{
		int height = inImg.height;
		int width = inImg.width;
		int[,] outimg = new int[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				// Packs the pixel as 0xRRGGBB, e.g. white becomes 0xFFFFFF.
				Color c = inImg.GetPixel (j, i);
				outimg [i, j] = (int)(c.r * 255 + 0.5f) << 16 | (int)(c.g * 255 + 0.5f) << 8 | (int)(c.b * 255 + 0.5f);
			}
		}
		return outimg;
	}
	
	public Texture2D intArray_to_Texture2D (int[,] inimg, int height, int width)
	{
		// Texture2D takes width first, the reverse of this method's height, width parameter order.
		Texture2D outImg = new Texture2D (width, height);
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				int c = inimg [i, j];
				outImg.SetPixel (j, i, new Color ((c >> 16 & 255) / 255f, (c >> 8 & 255) / 255f, (c & 255) / 255f));
			}
		}
		return outImg;
	}
}
