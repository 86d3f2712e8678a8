/*
 * Wraps a batch of scene edits in one undo step. Begin suspends scene redraws and opens the host's
 * hold, and either Accept overload closes the hold under a name and restores redraws.
 */
namespace Pencil4_Spreadsheet_Max.Max_IF;
using Autodesk.Max;

public class MaxUndoManager : IUndoManager
{
    public MaxUndoManager()
    {
    }

    public void Begin()
    {
        // Each Begin needs a matching Accept, since only Accept re-enables redraw and closes the
        // hold.
        GlobalInterface.Instance.COREInterface.DisableSceneRedraw();
        GlobalInterface.Instance.TheHold.Begin();
    }

    public void Accept( int nameID )
    {
        GlobalInterface.Instance.TheHold.Accept( nameID );
        GlobalInterface.Instance.COREInterface.EnableSceneRedraw();
    }

    public void Accept( string name )
    {
        GlobalInterface.Instance.TheHold.Accept( name );
        GlobalInterface.Instance.COREInterface.EnableSceneRedraw();
    }

}
