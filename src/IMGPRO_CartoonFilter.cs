/*
 * Gives an image a cartoon look. CartoonFilter box-blurs the grey image, takes its Sobel gradient
 * magnitude and marks strong gradients as 255 in edgeImg, and when is_cartoon is set it also
 * posterizes the packed colour image into cartoonImg. Plus_imgs then paints those outline pixels
 * black over a colour image, so CartoonFilter has to fill the fields first.
 */
using UnityEngine;

public class IMGPRO_CartoonFilter
{
	public byte[,] edgeImg;
	public int[,] cartoonImg;
	
	public void CartoonFilter (byte[,] blackIMG, int[,] colorIMG, int height, int width, bool is_cartoon)
	{
		IMGPRO_convolve ic = new IMGPRO_convolve ();
		
		double n = 1 / (double)9;
		double[,] maskBlur = new double[,]{{n, n, n}, {n, n, n}, {n, n, n}};
		byte[,] BlurIMG = ic.convolve (blackIMG, width, height, maskBlur, 3, 3, 0);
		
		double[,] maskSobelLX = new double[,] {{-1, 0, 1}, {-2, 0, 2}, {-1, 0, 1}};
		double[,] maskSobelLY = new double[,] {{-1, -2, -1}, {0, 0, 0}, {1, 2, 1}};
		byte[,] sobelIMG = ic.convolveXY (BlurIMG, width, height, maskSobelLX, maskSobelLY, 3, 3);
		
		edgeImg = new byte[height, width];
		if (is_cartoon)
		{
			cartoonImg = new int[height, width];
		}
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				// Strong gradients become outlines.
				if (sobelIMG [i, j] >= 100)
				{
					edgeImg [i, j] = 255;
				}
				if (is_cartoon)
				{
					int c = colorIMG [i, j];
					// Each channel is unpacked from 0xRRGGBB, posterized and packed back, e.g.
					// 0x6496C8 (100, 150, 200) becomes 85, 170, 170, which is 0x55AAAA.
					cartoonImg [i, j] = poster (c >> 16 & 255) << 16 | poster (c >> 8 & 255) << 8 | poster (c & 255);
				}
			}
		}
	}
	
	// Rounds a channel to the nearest of 0, 85, 170 and 255, e.g. 100 becomes 85.
	private int poster (int v)
	{
		return (v * 3 + 127) / 255 * 85;
	}
	
	public int[,] Plus_imgs (byte[,] edgeIMG, int[,] colorIMG, int height, int width)
	{
		int[,] outimg = new int[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				// Outline pixels are drawn black over the colour image.
				outimg [i, j] = edgeIMG [i, j] == 0 ? colorIMG [i, j] : 0;
			}
		}
		return outimg;
	}
}
