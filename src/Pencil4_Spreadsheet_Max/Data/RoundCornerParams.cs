/*
 * Holds round-corner settings in plain fields of this object, with no parameter block, and writes
 * them as five comma-led CSV fields.
 */
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;


namespace Pencil4_Spreadsheet_Max.Data
{
	public class RoundCornerParams : IRoundCornerSetting
	{
		/// <summary>
		/// These five fields are set only by the constructor and the property setters; nothing in
		/// this class reads or writes the material.
		/// </summary>
		private bool on;
		private Pencil4_Spreadsheet_IF.Data.RoundCornerType type;
		private double width;
		private double expansion;
		private bool blendOtherMtl;

		// Public Properties
		public  bool							On			{ get{ return this.on;				} set{ this.on				= value; } }
		public	Pencil4_Spreadsheet_IF.Data.RoundCornerType		Type		{ get{ return this.type;			} set{ this.type			= value; } }
		public	double							Width		{ get{ return this.width;			} set{ this.width			= value; } }
		public	double							Expansion	{ get{ return this.expansion;		} set{ this.expansion		= value; } }
		public	bool							BlendOtherMtl { get{ return this.blendOtherMtl;	} set{ this.blendOtherMtl	= value; } }



		// Public Constructors
		public RoundCornerParams( SafeIMtl _safeMtl )
		{
			// Round Corner
			this.Type				= default(Pencil4_Spreadsheet_IF.Data.RoundCornerType);
			// The defaults are Type at the enum's zero value, On true and BlendOtherMtl false.
			this.On					= true;
			// Width and Expansion both start from the same ConstantProvider double.
			this.Width				= ConstantProvider.GetDouble(0);
			this.Expansion			= ConstantProvider.GetDouble(0);
			this.BlendOtherMtl		= false;
		}



		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder	sb = new StringBuilder();

			sb.Append(",");
			sb.Append(this.On.ToString());
			sb.Append(",");
			// Enum ToString writes the member's name, or its number if the value has no named
			// member.
			sb.Append(this.Type.ToString());
			sb.Append(",");
			sb.Append(this.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.Append(",");
			sb.Append(this.Expansion.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.Append(",");
			sb.Append(this.BlendOtherMtl.ToString());

			return sb.ToString();
		}

	};
}
