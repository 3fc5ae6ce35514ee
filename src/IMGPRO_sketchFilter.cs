/*
 * Gives a sketch-style image from a grayscale one. A 3×3 box blur (each weight 1/9) softens it,
 * convolveXY applies the Sobel X and Y masks to find edges, and reverseIMG turns each value v into
 * 255 − v, so edges come out dark on light.
 */
using UnityEngine;

public class IMGPRO_sketchFilter
{
	

	public IMGPRO_sketchFilter()
	{
	}
	
	public byte[,] SketchFilter (byte[,] blackIMG, int height, int width)
	{
		IMGPRO_convolve ic = new IMGPRO_convolve ();
		
		
		double[,] maskBlur = new double[,]{{1/(double)9, 1/(double)9, 1/(double)9}, {1/(double)9, 1/(double)9, 1/(double)9}, {1/(double)9, 1/(double)9, 1/(double)9}};
		
		// convolve takes width before height, the reverse of this method's own parameter order.
		byte[,] BlurIMG = ic.convolve (blackIMG, width, height, maskBlur, 3, 3, 0);
		
		double[,] maskSobelLX = new double[,] {{-1, 0, 1}, {-2, 0, 2}, {-1, 0, 1}};
		double[,] maskSobelLY = new double[,] {{-1, -2, -1}, {0, 0, 0}, {1, 2, 1}};
		
		
		byte[,] outEdgeIMG = ic.convolveXY (BlurIMG, width, height, maskSobelLX, maskSobelLY, 3, 3);
		
		return reverseIMG (outEdgeIMG, height, width);
	}
						
	private byte[,] reverseIMG (byte[,] inimg, int hegiht, int width)
	{
		byte[,]           outimg = new byte[hegiht, width];
		
		for (int i = 0; i < hegiht; i++)
		{
			for (int j = 0; j < width; j++)
			{
				outimg [i, j] = (byte)(255 - inimg [i, j]);
			}
		}
		return outimg;
	}
}
