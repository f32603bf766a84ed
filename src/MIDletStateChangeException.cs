/*
 * Declares an exception type that is built with no message, cause or extra data.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Drawing.Imaging;

class MIDletStateChangeException : Exception {
    public MIDletStateChangeException() {
		}
    }
