/*
 * Exposes stroke animation settings, namely an on flag, an interval count and a motion-only flag,
 * kept in the material's parameter block, and writes them as comma-led CSV fields.
 */
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;
using Pencil4_Spreadsheet_Max;


namespace Pencil4_Spreadsheet_Max.Data
{
	public class StrokeAnmParams : IStrokeAnimationSetting
	{
		private	ParamBlock		paramBlock;

		// Public Properties
		public	bool								On					{ get{ return paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(58) ) != 0; }
																		  set{ paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(58), value ); } }
		/// <summary>
		/// Intervals returns the raw stored integer, with no range check on get or set.
		/// </summary>
		public	int									Intervals			{ get{ return paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(60) ); } set{ paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(60), value ); } }
		public	bool								ApplyInMotionOnly	{ get{ return paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(59) ) != 0; }
																		  set{ paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(59), value ); } }



		// Public Constructors
		public StrokeAnmParams( SafeIMtl _safeMtl )
		{
			this.paramBlock			= new ParamBlock(_safeMtl);
		}



		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder	sb = new StringBuilder();

			sb.Append(",");
			sb.Append(this.On.ToString());
			sb.Append(",");
			// Intervals is written as plain integer text, so for example 4 becomes 4 with no
			// decimal part, unlike the doubles in the other classes.
			sb.Append(this.Intervals.ToString());
			sb.Append(",");
			sb.Append(this.ApplyInMotionOnly.ToString());
			
			return sb.ToString();
		}

	};
}
