/*
 * Wraps an integer map setting and an output offset kept in the material's parameter block, and
 * writes both as comma-led CSV fields.
 */
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;


namespace Pencil4_Spreadsheet_Max.Data
{
	public class GradationOffsetParams : IGradationOffsetSetting
	{
		// Public Properties
		public IIntegerMapSetting Map { get; set; }
		public double OutputOffset
		{ 
			// OutputOffset has no backing field; each get and set calls the parameter block.
			get{ return this.paramBlock.GetDouble( 0, (short)ConstantProvider.GetInt(68) ); } 
			set{ this.paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(68), value ); } 
		}

		private		ParamBlock	paramBlock;




		// Public Constructors
		public GradationOffsetParams( SafeIMtl _safeAdvMtl )
		{
			this.paramBlock				= new ParamBlock(_safeAdvMtl);
			this.Map					= new IntMapParams(_safeAdvMtl, 0, 0, 1, 2);
		}
		

		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(",");
			// The cast needs Map to still hold an IntMapParams; assigning any other
			// IIntegerMapSetting makes this throw InvalidCastException.
			sb.Append( ((IntMapParams)this.Map).ToCSVString() );
			sb.Append(",");
			sb.Append(this.OutputOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));

			return sb.ToString();
		}
	
	}
}
