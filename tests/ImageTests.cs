/*
 * Unit tests for the image-processing classes, which work on int[rows, cols] arrays of packed
 * 0xRRGGBB pixels and on byte grayscale arrays. Step builds a 4-row image whose left half is one
 * colour and right half another. Gray passes it through IMGPRO_makeGrayScale, so the cartoon and
 * sketch filters get matching inputs.
 */
using System.Linq;
using Xunit;

namespace Tests
{
	public class ImageTests
	{
		static int[,] Step (int w, int left, int right)
		{
			int[,] img = new int[4, w];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < w; j++)
					img[i, j] = j < w / 2 ? left : right;
			return img;
		}

		static byte[,] Gray (int[,] c) => new IMGPRO_makeGrayScale ().makeGrayScale (c, c.GetLength (0), c.GetLength (1));

		[Fact]
		public void ColourRoundTripsKeepPixels ()
		{
			int[] colours = { 0x000000, 0xFFFFFF, 0x808080, 0xFF0000, 0x00FF00, 0x0000FF, 0xE0AC69, 0x8D5524 };
			int n = colours.Length;
			int[,] img = new int[2, n];
			for (int j = 0; j < n; j++)
			{
				img[0, j] = colours[j];
				// Row 1 holds the colours in reverse, so the two rows differ and a row mix-up
				// would show.
				img[1, j] = colours[n - 1 - j];
			}
			var rh = new IMGPRO_RGB_HSL ();
			rh.RGB_to_HSL (img, 2, n);
			int[,] back = rh.HSL_to_RGB (rh.Hs, rh.Ss, rh.Ls, 2, n);
			for (int j = 0; j < n; j++)
			{
				Assert.InRange (rh.Hs[0, j], 0f, 359.999f);
				// Shifts of 0, 8 and 16 compare blue, green and red separately, each within ±1
				// after the HSL round trip.
				for (int sh = 0; sh <= 16; sh += 8)
					Assert.InRange ((back[0, j] >> sh & 255) - (colours[j] >> sh & 255), -1, 1);
			}
			// Columns 3, 4 and 5 hold pure red, green and blue, so their hues are 0, 120 and 240.
			Assert.Equal (0f, rh.Hs[0, 3]);
			Assert.Equal (120f, rh.Hs[0, 4], 3);
			Assert.Equal (240f, rh.Hs[0, 5], 3);
			var itc = new IMGPRO_texture2D_convertor ();
			UnityEngine.Texture2D tex = itc.intArray_to_Texture2D (img, 2, n);
			// Pixel (0, 1) equals img[1, 0] = 0x8D5524, so array row i becomes texture y i.
			Assert.Equal (0x8D / 255f, tex.GetPixel (0, 1).r);
			Assert.Equal (img, itc.Texture2D_to_IntArray (tex));
		}

		[Fact]
		public void HulkyShiftsHueBy110AndBoostsOnlyLandingGreens ()
		{
			// Hue shifts by 110 and wraps at 360: 0 to 110, 300 to 50, 200 to 310 and 10 to 120.
			// Only pixels 0 and 3, which land in the greens, change saturation (0.5 to 0.7 and 0.9
			// to 0.99), and lightness is left unchanged.
			float[,] h = { { 0, 300, 200, 10 } };
			float[,] s = { { 0.5f, 0.8f, 0.8f, 0.9f } };
			float[,] l = { { 0.5f, 0.4f, 0.3f, 0.2f } };
			var hf = new IMGPRO_hulkyFilter ();
			hf.set_HulkyFilter (h, s, l, 1, 4);
			Assert.Equal (new float[,] { { 110, 50, 310, 120 } }, hf.outHs);
			Assert.Equal (0.7f, hf.outSs[0, 0], 5);
			Assert.Equal (0.8f, hf.outSs[0, 1]);
			Assert.Equal (0.8f, hf.outSs[0, 2]);
			Assert.Equal (0.99f, hf.outSs[0, 3]);
			Assert.Equal (l, hf.outLs);
		}

		[Fact]
		public void CartoonFilterFindsEdgesOnlyAtASharpStep ()
		{
			var cf = new IMGPRO_CartoonFilter ();
			// On an 8-wide black/white step, columns 3 and 4 on either side of the seam are full
			// edges and the end columns are not; a flat image yields no edge at all.
			int[,] step = Step (8, 0x000000, 0xFFFFFF);
			cf.CartoonFilter (Gray (step), step, 4, 8, false);
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal (255, cf.edgeImg[i, 3]);
				Assert.Equal (255, cf.edgeImg[i, 4]);
				Assert.Equal (0, cf.edgeImg[i, 0]);
				Assert.Equal (0, cf.edgeImg[i, 7]);
			}
			int[,] flat = Step (8, 0x336699, 0x336699);
			cf.CartoonFilter (Gray (flat), flat, 4, 8, false);
			Assert.All (cf.edgeImg.Cast<byte> (), v => Assert.Equal (0, v));
		}

		[Fact]
		public void PlusImgsBlackensOutlinesOnly ()
		{
			var cf = new IMGPRO_CartoonFilter ();
			int[,] color = Step (6, 0x123456, 0xE0AC69);
			// An all-zero edge map returns the colours unchanged, while a single 255 edge pixel
			// blackens just that pixel.
			Assert.Equal (color, cf.Plus_imgs (new byte[4, 6], color, 4, 6));
			byte[,] edge = new byte[4, 6];
			edge[2, 3] = 255;
			int[,] outimg = cf.Plus_imgs (edge, color, 4, 6);
			Assert.Equal (0, outimg[2, 3]);
			outimg[2, 3] = color[2, 3];
			Assert.Equal (color, outimg);
		}

		[Fact]
		public void SketchIsWhiteWhenFlatAndDarkAlongAStep ()
		{
			var sk = new IMGPRO_sketchFilter ();
			// A flat grey image sketches to all white. A black/white step gives columns 3 and 4
			// darker than 64 but leaves the end columns white.
			byte[,] flat = sk.SketchFilter (Gray (Step (8, 0x808080, 0x808080)), 4, 8);
			Assert.All (flat.Cast<byte> (), v => Assert.Equal (255, v));
			byte[,] step = sk.SketchFilter (Gray (Step (8, 0x000000, 0xFFFFFF)), 4, 8);
			for (int i = 0; i < 4; i++)
			{
				Assert.True (step[i, 3] < 64 && step[i, 4] < 64);
				Assert.Equal (255, step[i, 0]);
				Assert.Equal (255, step[i, 7]);
			}
		}
	}
}
