/*
 * Gathers a material's line-function settings: the constructor reads a sub-material from the given
 * material's parameter block and hands that one material to both the edge-detection and
 * replace-line-color parameter objects, and ToCSVString joins their CSV text.
 */
using System.Text;
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Data
{
	public class LineFuncSettings : ILineFuncSetting
	{
		private IReplaceLineColorSetting replaceLineColor;

		private IMtlEdgeDetectionSetting mtlEdgeDetection;

		private SafeIMtl safeMtl;

		private ParamBlock paramBlock;

		public IReplaceLineColorSetting ReplaceLineColor
		{
			get
			{
				return replaceLineColor;
			}
			set
			{
				replaceLineColor = value;
			}
		}

		public IMtlEdgeDetectionSetting MtlEdgeDetection
		{
			get
			{
				return mtlEdgeDetection;
			}
			set
			{
				mtlEdgeDetection = value;
			}
		}

		public LineFuncSettings(SafeIMtl _safeMtl)
		{
			paramBlock = new ParamBlock(_safeMtl);
			safeMtl = new SafeIMtl(paramBlock.GetMtl(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(81)));
			// Both settings objects read this same wrapped sub-material, so they stay bound to one
			// material.
			MtlEdgeDetection = new MtlEdgeDetectionParams(safeMtl);
			ReplaceLineColor = new ReplaceLineColorParams(safeMtl);
		}

		public string ToCSVString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// The casts need the properties to hold these concrete classes; assigning another
			// interface implementation throws InvalidCastException. The order is fixed: color
			// fields, then the separator, then the edge-detection fields.
			stringBuilder.Append(((ReplaceLineColorParams)ReplaceLineColor).ToCSVString());
			stringBuilder.Append(EncodedStringTable.GetString(9757));
			stringBuilder.Append(((MtlEdgeDetectionParams)MtlEdgeDetection).ToCSVString());
			return stringBuilder.ToString();
		}
	}
}
