/*
 * Filters a byte image indexed [row, column] with a mask of any given size. convolve returns each
 * pixel's weighted neighbourhood sum plus offset, and convolveXY combines two masks into the
 * gradient magnitude sqrt(gx² + gy²). Both centre the mask through sum and pass results through
 * clamp, so outputs stay within 0 to 255.
 */
using UnityEngine;

public class IMGPRO_convolve
{
	public byte[,] convolve (byte[,] inimg, int width, int height, double[,] mask, int maskHeight, int maskWidth, int offset)
	{
		byte[,] outimg = new byte[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				outimg [i, j] = clamp (sum (inimg, width, height, mask, maskHeight, maskWidth, i, j) + offset);
			}
		}
		return outimg;
	}
	
	public byte[,] convolveXY (byte[,] inimg, int width, int height, double[,] maskX, double[,] maskY, int maskHeight, int maskWidth)
	{
		byte[,] outimg = new byte[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				double gx = sum (inimg, width, height, maskX, maskHeight, maskWidth, i, j);
				double gy = sum (inimg, width, height, maskY, maskHeight, maskWidth, i, j);
				// For example, gx 60 and gy 80 give 100, and any magnitude of 255 or more
				// saturates to 255.
				outimg [i, j] = clamp (System.Math.Sqrt (gx * gx + gy * gy));
			}
		}
		return outimg;
	}
	
	private double sum (byte[,] inimg, int width, int height, double[,] mask, int maskHeight, int maskWidth, int i, int j)
	{
		double s = 0;
		
		for (int m = 0; m < maskHeight; m++)
		{
			for (int n = 0; n < maskWidth; n++)
			{
				// The mask is centred on (i, j); pixels past the border repeat the edge pixel.
				int y = System.Math.Min (System.Math.Max (i + m - maskHeight / 2, 0), height - 1);
				int x = System.Math.Min (System.Math.Max (j + n - maskWidth / 2, 0), width - 1);
				s += mask [m, n] * inimg [y, x];
			}
		}
		return s;
	}
	
	private byte clamp (double v)
	{
		if (v <= 0)
		{
			return 0;
		}
		if (v >= 255)
		{
			return 255;
		}
		// Only values between 0 and 255 reach this line, so adding 0.5 before the cast rounds to
		// nearest, e.g. 127.5 becomes 128.
		return (byte)(v + 0.5);
	}
}
