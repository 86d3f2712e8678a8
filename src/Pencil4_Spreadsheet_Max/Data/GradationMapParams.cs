/*
 * Exposes one on/off flag kept in the material's parameter block and writes it out as a single CSV
 * field.
 */
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;

namespace Pencil4_Spreadsheet_Max.Data
{
	public class GradationMapParams : ILightSetting
	{
		/// <summary>
		/// Every get and set of On goes through this block; this object keeps no copy of its own.
		/// </summary>
		private	ParamBlock	paramBlock;

		// Public Properties
		public	bool									On					{ get{ return this.paramBlock.GetInt( 0, (short)ConstantProvider.GetInt(68) ) != 0; }
																			  set{ this.paramBlock.SetValue( 0, (short)ConstantProvider.GetInt(68), value ); } }



		// Public Constructors
		public GradationMapParams( SafeIMtl _safeAdvMtl )
		{
			this.paramBlock				= new ParamBlock(_safeAdvMtl);
		}
		

		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder sb = new StringBuilder();

			// There is no leading comma here, so the whole output is just True or False.
			sb.Append(this.On.ToString());

			return sb.ToString();
		}

	}
}
