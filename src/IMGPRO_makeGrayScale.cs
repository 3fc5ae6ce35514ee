/*
 * Turns a packed 0xRRGGBB image into a byte grey image, weighting red 0.299, green 0.587 and blue
 * 0.114, then rounding.
 */
using UnityEngine;

public class IMGPRO_makeGrayScale
{
	public byte[,] makeGrayScale (int[,] colorIMG, int height, int width)
	{
		byte[,] outimg = new byte[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				int c = colorIMG [i, j];
				outimg [i, j] = (byte)(0.299 * (c >> 16 & 255) + 0.587 * (c >> 8 & 255) + 0.114 * (c & 255) + 0.5);
			}
		}
		return outimg;
	}
}
