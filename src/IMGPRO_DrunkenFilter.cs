using UnityEngine;

public class IMGPRO_DrunkenFilter
{
	public float[,] outHs;
	public float[,] outSs;
	public float[,] outLs;
	
	public void set_DrunkenFilter (float[,] inHs, float[,] inSs, float[,] inLs, int height, int width)
	{
		outHs = new float[height, width];
		outSs = new float[height, width];
		outLs = new float[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				// Turns hue back by 15 degrees toward red, e.g. a skin tone of 25 becomes 10.
				float h = inHs[i, j] + 345;
				
				if (h >= 360)
				{
					h -= 360;
				}
				
				float s = inSs[i, j];
				
				// Reds get a flush: saturation boosted by 1.3, capped just below 1.
				if (h < 30 || h >= 330)
				{
					s *= 1.3f;
					
					if (s >= 1)
					{
						s = 0.99f;
					}
				}
				
				outHs[i, j] = h;
				outSs[i, j] = s;
				outLs[i, j] = inLs[i, j];
			}
		}
	}
}
