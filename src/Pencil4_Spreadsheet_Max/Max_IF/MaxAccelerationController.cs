/*
 * Exposes the host's keyboard-accelerator switch through AccelerationControllerBase, forwarding
 * each query and toggle directly to the host core interface and keeping no state of its own.
 */
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Max_IF
{
    public class MaxAccelerationController : AccelerationControllerBase
    {
        public bool AcceleratorsEnabled
        {
            get
            {
                return GlobalInterface.Instance.COREInterface.AcceleratorsEnabled;
            }
        }

        public void EnableAccelerators()
        {
            GlobalInterface.Instance.COREInterface.EnableAccelerators();
        }

        public void DisableAccelerators()
        {
            GlobalInterface.Instance.COREInterface.DisableAccelerators();
        }
    }
}
