using UnityEngine;

public class IMGPRO_alienFilter
{
	public float[,] outHs;
	public float[,] outSs;
	public float[,] outLs;
	
	public void set_AlienFilter (float[,] inHs, float[,] inSs, float[,] inLs, int height, int width)
	{
		outHs = new float[height, width];
		outSs = new float[height, width];
		outLs = new float[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				// Shifts hue by 220 degrees, e.g. a skin tone of 25 becomes a blue violet of 245.
				float h = inHs[i, j] + 220;
				
				if (h >= 360)
				{
					h -= 360;
				}
				
				float s = inSs[i, j];
				
				// Blues and violets get saturation boosted by 1.4, capped just below 1.
				if (h >= 210 && h < 300)
				{
					s *= 1.4f;
					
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
