/*
 * Offers static profiling hooks with empty bodies, so starting, ending and drawing profiles has no
 * effect.
 */
using System.Windows.Forms;
using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Drawing.Imaging;
    
public class SpeedProfile {
    internal static long time_of_hashkey = -1;

		internal static void  init(int num_profiles) {
		}

		internal static void  startProfile(int num) {
		}

		internal static void  endProfile(int num) {
		}

		/// <summary>
		/// Returns false for every keyCode, so this class never takes a key press.
		/// </summary>
		internal static bool keyCheck(int keyCode) {
			return false;
		}

		internal static bool drawProfile(Graphics g) {
			return false;
		}
		
		internal static void  drawProfile_bg(Graphics g) {
		}


}
