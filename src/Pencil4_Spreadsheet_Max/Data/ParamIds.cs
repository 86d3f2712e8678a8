namespace Pencil4_Spreadsheet_Max.Data
{
	/// <summary>
	/// Color and Comment carry explicit values, so renumbering them changes every stored or
	/// passed identifier that uses these numbers.
	/// </summary>
	public enum UserDefPID
	{
		Color = 0, 
		Comment = 1
	}
}
namespace Pencil4_Spreadsheet_Max.Data
{
	/// <summary>
	/// The order of these members sets their implicit values; inserting or reordering shifts
	/// every later identifier.
	/// </summary>
	public enum ZonePID
	{
		Start, 
		End, 
		Enable, 
		Color, 
		Map_Opacity, 
		Map_Enable, 
		params_zone_map,
		Blend_Mode, 
		Blend_Amount, 
		Strokes_Enable, 
		params_zone_stroke_tex, 
		ID, 
		Strokes, 
		ColorMap, 
	}
}
namespace Pencil4_Spreadsheet_Max.Data
{
	public enum UserDefPBID
	{
		Basic
	}
}
namespace Pencil4_Spreadsheet_Max.Data
{
	/// <summary>
	/// Members take implicit values from their position, so new identifiers belong at the end to
	/// keep existing values unchanged.
	/// </summary>
	public enum EdgePID
	{
		Outline, 
		Object, 
		Isect, 
		Smooth, 
		MtlID, 
		Normal, 
		Normal_MAX, 
		Normal_MIN, 
		Normal_Wire, 
		Outline_Enable, 
		Object_Enable, 
		Isect_Enable, 
		Smooth_Enable, 
		MtlID_Enable, 
		Normal_Enable, 
		Wire, 
		Wire_Enable, 
		Selected, 
		Selected_Enable, 
		Edge_SelfIsect, 
		Outline_OpenEdge, 
		Object_OpenEdge, 
		Outline_Group, 
	}
}
