/*
 * Reads and sets how a material is shaded in the viewport and whether its texture is shown there,
 * then writes both as comma-led CSV fields. Shading converts between the platform's shading models
 * and the spreadsheet's ShadingType in both directions. Setting it also updates the owner
 * materials found by GetOwnerMtlList, based on their sub-materials. TexOn only acts on materials
 * that IsVRayMtl accepts, and it picks its parameter ID from the current Shading value.
 */
using System.Collections.Generic;
using System.Text;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF;
using Pencil4_Spreadsheet_IF.Data;


namespace Pencil4_Spreadsheet_Max.Data
{
	public class NitrousViewportParams : INitrousViewportSetting
	{
		private	IGlobal								global;
		private	IInterface13						iface;

		private	SafeIMtl							safeMtl;




		// Public Properties
		public	Pencil4_Spreadsheet_IF.Data.ShadingType	Shading		{ get{ return this.GetShadingType( this.safeMtl.Mtl ); } set{ this.SetShadingType( value ); } }
		public	bool					TexOn
		{
			get{
				int	paramID = 0;
				// Only materials that pass IsVRayMtl have a texture flag here; any other material,
				// and any mode other than Standard or Shader, reads as false.
				if( CommonAPI.GlobalMethods.IsVRayMtl(this.safeMtl.Mtl) ){
					if( this.Shading==Pencil4_Spreadsheet_IF.Data.ShadingType.Standard ) paramID = ConstantProvider.GetInt(20);
					else
					if( this.Shading==Pencil4_Spreadsheet_IF.Data.ShadingType.Shader ) paramID = ConstantProvider.GetInt(79);
					else return false;
					if( CommonAPI.GlobalMethods.GetBoolValue(this.safeMtl.Mtl, paramID)!=0 ) return true;
				}
				return false;
			}
			set{
				int	paramID = 0;
				if( CommonAPI.GlobalMethods.IsVRayMtl(this.safeMtl.Mtl) ){
					if( this.Shading==Pencil4_Spreadsheet_IF.Data.ShadingType.Standard ) paramID = ConstantProvider.GetInt(20);
					else
					if( this.Shading==Pencil4_Spreadsheet_IF.Data.ShadingType.Shader ) paramID = ConstantProvider.GetInt(79);
					// A PBR mode has no texture display parameter, so nothing is written.
					else return;
					CommonAPI.GlobalMethods.SetBoolValue( this.safeMtl.Mtl, paramID, value );
					
					// After the flag is written, the shading is switched to the other mode and
					// back, so SetShadingType runs again and the current mode is reapplied to this
					// material and its owners.
					if( this.Shading==Pencil4_Spreadsheet_IF.Data.ShadingType.Standard ){
						this.Shading = Pencil4_Spreadsheet_IF.Data.ShadingType.Shader;
						this.Shading = Pencil4_Spreadsheet_IF.Data.ShadingType.Standard;
						return;
					}
					if( this.Shading==Pencil4_Spreadsheet_IF.Data.ShadingType.Shader ){
						this.Shading = Pencil4_Spreadsheet_IF.Data.ShadingType.Standard;
						this.Shading = Pencil4_Spreadsheet_IF.Data.ShadingType.Shader;
					}
				}
			}
		}



		// Private Methods
		private void	SetShadingType( Pencil4_Spreadsheet_IF.Data.ShadingType shadingType )
		{
			this.SetShadingType( this.safeMtl.Mtl, shadingType );
			
			List<IMtl>	list = this.GetOwnerMtlList(this.safeMtl.Mtl);
			foreach( IMtl mtl in list )
			{
				// SetShadingType is called on the owner once for each sub-material, so the last
				// call decides, and any match makes the owner end in Shader. Example: with three
				// sub-materials where only the second matches in Shader mode, the calls are
				// Standard, Shader, Shader. An owner with no sub-materials gets no call and keeps
				// its model.
				bool		isMixedModeShading = false;
				for( int d=0; d<mtl.NumSubMtls; d++ ){
					IMtl	m = mtl.GetSubMtl(d);
					// A sub-material matching both class ID parts and in Shader mode switches the
					// owner to Shader for this and all later sub-materials of that owner.
					if( m!=null && (int)m.ClassID.PartA==ConstantProvider.GetInt(72) ){
						if( (int)m.ClassID.PartB==ConstantProvider.GetInt(73) && this.GetShadingType(m)==Pencil4_Spreadsheet_IF.Data.ShadingType.Shader ){
							isMixedModeShading = true;
						}
					}
					
					if( isMixedModeShading ){
						this.SetShadingType( mtl, Pencil4_Spreadsheet_IF.Data.ShadingType.Shader );
					} else {
						this.SetShadingType( mtl, Pencil4_Spreadsheet_IF.Data.ShadingType.Standard );
					}
				}
			}
		}


		// Public Constructors
		public NitrousViewportParams( SafeIMtl _safeMtl )
		{
			this.global					= Autodesk.Max.GlobalInterface.Instance;
			this.iface					= this.global.COREInterface13;
			
			this.safeMtl				= _safeMtl;
		}


		// Private Methods
		private	void				SetShadingType( IMtl mtl, Pencil4_Spreadsheet_IF.Data.ShadingType shadingType )
		{
			// Every value other than Standard and Shader, including PBR, selects the MetaSL model.
			if( shadingType==Pencil4_Spreadsheet_IF.Data.ShadingType.Standard )			this.global.IMaterialViewportShading.SetCurrentShadingModel(mtl, IMaterialViewportShading.ShadingModel.Standard);
			else if( shadingType==Pencil4_Spreadsheet_IF.Data.ShadingType.Shader )		this.global.IMaterialViewportShading.SetCurrentShadingModel(mtl, IMaterialViewportShading.ShadingModel.Hardware);
			else																		this.global.IMaterialViewportShading.SetCurrentShadingModel(mtl, IMaterialViewportShading.ShadingModel.MetaSL);
		}

		private	Pencil4_Spreadsheet_IF.Data.ShadingType	GetShadingType( IMtl mtl )
		{
			IMaterialViewportShading.ShadingModel	shadingType = this.global.IMaterialViewportShading.GetCurrentShadingModel(mtl);
			// Any model other than Standard or Hardware reads as PBR.
			if( shadingType==IMaterialViewportShading.ShadingModel.Standard )			return Pencil4_Spreadsheet_IF.Data.ShadingType.Standard;
			else if( shadingType==IMaterialViewportShading.ShadingModel.Hardware )		return Pencil4_Spreadsheet_IF.Data.ShadingType.Shader;
			else																		return Pencil4_Spreadsheet_IF.Data.ShadingType.PBR;
		}


		private	List<IMtl>	GetOwnerMtlList( IMtl mtl )
		{
			IMtl						ownerMtl = null;
			List<IMtl>					list = new List<IMtl>();
			// Walks every dependent of the material and keeps those whose SuperClassID matches the
			// constant and that cast to IMtl; the list is empty when none match.
			IDependentIterator			iterator = this.global.DependentIterator.Create(mtl);
			while( true ){
				IReferenceMaker		r = iterator.Next();
				if( r==null ) break;
				
				if( (int)r.SuperClassID!=ConstantProvider.GetInt(80) ) continue;
				
				ownerMtl = r as IMtl;
				if( ownerMtl!=null ){
					list.Add(ownerMtl);
				}
			}
			return list;
		}


		// Public Methods
		// インスタンス情報をCSV形式の文字列として出力
		public	string	ToCSVString()
		{
			StringBuilder	sb = new StringBuilder();

			sb.Append(",");
			sb.Append(this.Shading.ToString());
			sb.Append(",");
			sb.Append(this.TexOn.ToString());

			return sb.ToString();
		}

	};
}
