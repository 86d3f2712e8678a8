/*
 * Option lists for the data layer: corner rounding, shading kind, absolute or relative line size,
 * and sixteen colour blend modes.
 */
namespace Pencil4_Spreadsheet_IF.Data
{
	public enum RoundCornerType
	{
		Fillet, 
		Chamfer
	}
}
namespace Pencil4_Spreadsheet_IF.Data
{
	public enum ShadingType
	{
		Standard, 
		Shader, 
		PBR
	}
}
namespace Pencil4_Spreadsheet_IF.Data
{
	public enum LineSizeType
	{
		Absolute, 
		Relative
	}
}
namespace Pencil4_Spreadsheet_IF.Data
{
	/// <summary>
	/// Normal is the default value of a BlendMode field.
	/// </summary>
	public enum BlendMode
	{
		Normal, 
		Add, 
		Subtract, 
		Multiply, 
		Screen, 
		Overlay, 
		Hard, 
		Soft, 
		CompareLight, 
		CompareDark, 
		Differences, 
		Elimination, 
		Hue, 
		Colorfulness, 
		Color, 
		Brightness
	}
}
