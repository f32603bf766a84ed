/*
 * Enumerates the UI control kinds and the states that a control's drawing can be in; LastState
 * comes after the real states.
 */
#pragma warning disable 1591
namespace Microsoft.Samples.DirectX.UtilityToolkit
{
	using System.Windows.Forms;
	using Microsoft.DirectX;
	using Microsoft.DirectX.Direct3D;

	public enum ControlType
	{
		StaticText,
		Button,
		CheckBox,
		RadioButton,
		ComboBox,
		Slider,
		ListBox,
		EditBox,
		Scrollbar,
	};

	// Enumerates the different UI GUI bounding box states
	public enum ControlState
	{
		Normal,
		Disabled,
		Hidden,
		Focus,
		MouseOver,
		Pressed,
		LastState,
	}
}
#pragma warning restore 1591
