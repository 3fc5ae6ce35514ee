/*
 * Shifts every pixel's hue by 110 degrees, wrapping once past 360, and multiplies saturation by
 * 1.4, capped at 0.99, only where the shifted hue falls in [90, 180). Lightness is copied
 * unchanged. One overload works on separate H, S and L arrays kept in public fields; the other
 * works on a single [h, w, 3] array that it returns.
 */
using UnityEngine;

public class IMGPRO_hulkyFilter : MonoBehaviour
{
	public float[,] outHs;
	public float[,] outSs;
	public float[,] outLs;
		
	public IMGPRO_hulkyFilter()
	{

	}
	
	public void set_HulkyFilter (float[,] inHs, float[,] inSs, float[,] inLs, int height, int width)
	{
		outHs = new float[height, width];
		outSs = new float[height, width];
		outLs = new float[height, width];
		
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				float h = inHs[i, j];
				
				// Example: h = 20 becomes 130, so s = 0.8 becomes 1.12 and is capped to 0.99. h =
				// 300 becomes 410, then 50, and s is left alone.
				h += 110;
				
				if (h >= 360)
				{
					h -= 360;
				}
				
				float s = inSs[i, j];
				
				if (h >= 90 && h < 180)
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

	public float[,,] set_HulkyFilter (float[,,] in_hsl, int height, int width)
		{
			float[,,] out_hsl = new float[height, width, 3];
			
			for (int i = 0; i < height; i++)
			{
				for (int j = 0; j < width; j++)
				{
					float h = in_hsl[i, j, 0];
					
					h += 110;
					
					if (h >= 360)
					{
						h -= 360;
					}
					
					float s = in_hsl[i, j, 1];
					
					if (h >= 90 && h < 180)
					{
						s *= 1.4f;
						
						if (s >= 1)
						{
							s = 0.99f;
						}
					}
					
					
					out_hsl[i, j, 0] = h;
					out_hsl[i, j, 1] = s;
					out_hsl[i, j, 2] = in_hsl[i,j, 2];
				}
			}
			return out_hsl;
		}
}
