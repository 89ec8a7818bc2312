/*
 * Declares enums for font styles, scroll state and direction, and shape kinds.
 */
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
	public enum FontStyle
	{
		Regular,
		Medium,
		Bold,
		MyriadPro
	}
	public enum ScrollState
	{
		Closed,
		Opened,
		Moving
	}

	public enum ScrollDirection
	{
		Close,
		Open
	}
	public enum ShapeType
	{
		CircleIndicator
	}
}
