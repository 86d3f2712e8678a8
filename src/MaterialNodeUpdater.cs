using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;

internal sealed class MaterialNodeUpdater : IMaterialEditor
{
    private IGlobal maxGlobal = GlobalInterface.Instance;
    private IInterface13 ip = GlobalInterface.Instance.COREInterface13;

    public void OpenMaterial( IMtlNode node )
    {
        if( node is MtlNode mtlNode )
        {
            var material = mtlNode.Material;
            // Deleted materials are skipped so the editor never receives a stale reference.
            if( material != null && !material.IsDeleted )
            {
                var slot = maxGlobal.MtlEditInterface.ActiveMtlSlot;
                ip.OpenMtlDlg();
                ip.PutMtlToMtlEditor( material.Mtl, slot );
            }
        }
    }
}
