/*
 * Reads and writes a highlight's on flag, influence and rotation in the material's parameter block
 * and writes them as three comma-led CSV fields.
 */
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;


namespace Pencil4_Spreadsheet_Max.Data
{
	public class HighlightDesignParams : IHighlightDesignSetting
	{
		/// <summary>
		/// Each property below calls this block with first argument 0 and its own constant
		/// parameter ID, so nothing is stored in this object.
		/// </summary>
		private	ParamBlock	paramBlock;

		// Public Properties
		public	bool									On					{ get{ return this.paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(64) ) != 0; }
																			  set{ this.paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(64), value ); } }
		public	double								Influence			{ get{ return this.paramBlock.GetDouble( 0, (short)ConstantProvider.GetInt(6) ); } 
																			  set{ this.paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(6), value ); } }
		public	double								Rotate				{ get{ return this.paramBlock.GetDouble( 0, (short)ConstantProvider.GetInt(63) ); } 
																			  set{ this.paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(63), value ); } }



		// Public Constructors
		public HighlightDesignParams( SafeIMtl _safeAdvMtl )
		{
			this.paramBlock				= new ParamBlock(_safeAdvMtl);
		}
		

		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(",");
			sb.Append(this.On.ToString());
			sb.Append(",");
			// Invariant culture keeps the decimal separator a period, so a value such as 1.5 never
			// prints as 1,5 and is never split into two CSV fields.
			sb.Append(this.Influence.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.Append(",");
			sb.Append(this.Rotate.ToString(System.Globalization.CultureInfo.InvariantCulture));

			return sb.ToString();
		}

	}
}
