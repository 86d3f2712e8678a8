/*
 * Maps a stroke scale and two render flags onto the material's parameter block and writes them as
 * comma-led CSV fields.
 */
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;
using Pencil4_Spreadsheet_Max;


namespace Pencil4_Spreadsheet_Max.Data
{
	public class OtherParams : IOtherSetting
	{
		private	ParamBlock		paramBlock;
		
		// Public Properties
		public double StrokeScale 
		{
			get{ return paramBlock.GetDouble( 0, (short)ConstantProvider.GetInt(65) ); } 
			set{ paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(65), value ); } 
		}
		/// <summary>
		/// Any nonzero stored integer reads as true, and the setter passes the bool straight to the
		/// parameter block.
		/// </summary>
		public	bool								RenderStrokesOnly		{ get{ return paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(66) ) != 0; }
																			  set{ paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(66), value ); } }
		public	bool								RemoveHiddenSurface		{ get{ return paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(68) ) != 0; }
																			  set{ paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(68), value ); } }



		// Public Constructors
		public OtherParams( SafeIMtl _safeMtl )
		{
			this.paramBlock			= new ParamBlock(_safeMtl);
		}


		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder	sb = new StringBuilder();

			// The CSV order is RenderStrokesOnly, RemoveHiddenSurface, then StrokeScale, which is
			// not the order the properties are declared in.
			sb.Append(",");
			sb.Append(this.RenderStrokesOnly.ToString());
			sb.Append(",");
			sb.Append(this.RemoveHiddenSurface.ToString());
			sb.Append(",");
			// Invariant culture gives a period as the decimal separator, so the scale stays in one
			// CSV field.
			sb.Append(this.StrokeScale.ToString(System.Globalization.CultureInfo.InvariantCulture));

			return sb.ToString();
		}

	};
}
