/*
 * Both members throw NotSupportedException for every type, so no shortcut is invoked or mapped to
 * keys through this class.
 */
namespace Pencil4_Spreadsheet_Max.Max_IF;
using System;
using System.Windows.Forms;

public class MaxShortcutObserver : IShortcutObserver
{
    public void Invoke( int type )
    {
        throw new NotSupportedException();
    }

    public Keys GetKeys( int type )
    {
        throw new NotSupportedException();
    }
}
