/*
 * Enum that selects either the X or the Y axis.
 */
namespace Zenvitor.AirPlayer
{
	public enum ScaleXY
	{
		X,
		Y
	}
}
