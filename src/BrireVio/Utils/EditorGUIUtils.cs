/*
 * Builds a width-by-height texture filled with one colour, calling Apply so the pixels are
 * uploaded for rendering.
 */
namespace BrireVio.Utils {
	using UnityEngine;
	public class EditorGUIUtils  {
		public static Texture2D MakeTex( int width, int height, Color col ) {
			Color[] pix = new Color[width * height];
			for ( int i = 0; i < pix.Length; ++i ) {
				pix[i] = col;
			}
			Texture2D result = new Texture2D( width, height );
			result.SetPixels( pix );
			result.Apply();
			return result;
		}
	}
}
