/*
 * Handles a map pick for MapParams arguments. An existing texmap is opened in the material
 * editor's active slot. Otherwise a maps-only browser lets the user choose a new map, which
 * replaces the one in the arguments. The same mapParams object is always returned, modified in
 * place.
 */
namespace Pencil4_Spreadsheet_Max.Max_IF;
using Autodesk.Max;
using Pencil4_Spreadsheet_Max.Data;
using System;

public class MaxTexmapPicker : IMapPicker
{
    private IGlobal maxGlobal = GlobalInterface.Instance;
    private IInterface13 ip = GlobalInterface.Instance.COREInterface13;

    public IMapSetting GetMap( IMapSetting mapParams, ref bool changed )
    {
        // Any other IMapSetting is returned untouched, and changed is not written.
        if( mapParams is MapParams args )
        {
            if( args.MaxTexmap.Texmap != null )
            {
                // Editing an existing map leaves changed as the caller passed it.
                var slot = maxGlobal.MtlEditInterface.ActiveMtlSlot;
                ip.OpenMtlDlg();
                ip.PutMtlToMtlEditor( args.MaxTexmap.Texmap, slot );
            }
            else
            {
                var newMaterial = 0;
                var cancel = 0;

                // No parent window handle is passed. The browser reports cancellation through
                // cancel, and newMaterial is not read afterwards.
                var texmap = (ITexmap)ip.DoMaterialBrowseDlg(
                    IntPtr.Zero,
                    MaterialBrowseFlags.MapsOnly,
                    ref newMaterial,
                    ref cancel
                );

                // A cancelled browse keeps the current map.
                if( cancel != 0 )
                {
                    changed = false;
                }
                else
                {
                    changed = true;
                    // The chosen map is wrapped, and later code reaches it through MaxTexmap.
                    args.MaxTexmap = new SafeITexmap( texmap );
                }
            }
        }
        return mapParams;
    }
}
