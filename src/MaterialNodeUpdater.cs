/*
 * Shows a material node's material in the host material editor by loading it into whichever editor
 * slot is active at call time.
 */
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;

internal sealed class MaterialNodeUpdater : IMaterialEditor
{
    private IGlobal maxGlobal = GlobalInterface.Instance;
    private IInterface13 ip = GlobalInterface.Instance.COREInterface13;

    public void ShowMaterial( IMtlNode node )
    {
        // Only MtlNode carries a host material; any other IMtlNode implementation is ignored.
        if( node is MtlNode mtlNode )
        {
            var material = mtlNode.SafeMtl;
            if( material != null && !material.IsNull )
            {
                // The slot is read before the dialog opens, so the material goes into the slot
                // that was active when the call began.
                var slot = maxGlobal.MtlEditInterface.ActiveMtlSlot;
                ip.OpenMtlDlg();
                ip.PutMtlToMtlEditor( material.Mtl, slot );
            }
        }
    }
}
