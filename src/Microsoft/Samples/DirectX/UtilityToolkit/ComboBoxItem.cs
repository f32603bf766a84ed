/*
 * Holds one combo box entry: its text, attached data, screen rectangle and whether it is shown.
 */
#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
    

    using System;
    using System.Drawing;
    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;

    public struct ComboBoxItem
    {
        public string ItemText;
        public Object ItemData;
        public Rectangle ItemRect;
        public bool IsItemVisible;
    }
}
#pragma warning restore 1591
