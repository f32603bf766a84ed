/*
 * Defines list box selection modes and one list entry: its text, data, rectangle and selected
 * flag.
 */
#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
    using System;
    using System.Drawing;
    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;

    public enum ListBoxStyle
    {
        SingleSelection = 0,
        Multiselection,
    }

    public struct ListBoxItem
    {
        public string ItemText;
        public Object ItemData;
        public Rectangle ItemRect;
        public bool IsItemSelected;
    }
}
#pragma warning restore 1591
