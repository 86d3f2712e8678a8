/*
 * Combines an on flag from the material's parameter block with blend and amount-map settings built
 * on the same material, and writes all three as CSV.
 */
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;


namespace Pencil4_Spreadsheet_Max.Data
{
	public class ShadowBlendParams : IShadowBlendSetting
	{
		private	ParamBlock	paramBlock;

		// Public Properties
		public	bool								On		{ get{ return this.paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(3) ) != 0; }
																	  set{ this.paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(3), value ); } }
		public	IBlendSetting						Blend	{ get; set; }
		public	IAmountMapSetting						Map		{ get; set; }



		// Public Constructors
		public ShadowBlendParams( SafeIMtl _safeAdvMtl )
		{
			this.paramBlock				= new ParamBlock(_safeAdvMtl);
			
			// BlendParams and DblMapParams each receive the material, 0 and three constant
			// parameter IDs, the same argument pattern the parameter block calls use.
			this.Blend					= new BlendParams(_safeAdvMtl, 0, (short)ConstantProvider.GetInt(20), (short)ConstantProvider.GetInt(57), (short)ConstantProvider.GetInt(30));
			
			this.Map					= new DblMapParams(_safeAdvMtl, 0, (short)ConstantProvider.GetInt(54), (short)ConstantProvider.GetInt(31), (short)ConstantProvider.GetInt(55));
		}


		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder sb = new StringBuilder();

			// There is no leading comma, so the on flag is the first field of this segment.
			sb.Append(this.On.ToString());
			sb.Append(",");
			// The casts need Blend and Map to still hold BlendParams and DblMapParams; any other
			// implementation assigned through the setters makes this throw InvalidCastException.
			sb.Append( ((BlendParams)this.Blend).ToCSVString() );
			sb.Append(",");
			sb.Append( ((DblMapParams)this.Map).ToCSVString() );
			
			return sb.ToString();
		}

	}
}
