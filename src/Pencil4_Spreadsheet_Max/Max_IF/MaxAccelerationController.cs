namespace Pencil4_Spreadsheet_Max.Max_IF
{
    public class MaxAccelerationController : AccelerationControllerBase
    {
        /// <summary>
        /// Reads the live host state on each access, so the value is not cached here.
        /// </summary>
        public bool AcceleratorsEnabled
        {
            get
            {
                return AcceleratorState.IsEnabled(ColorContext.GetInterface());
            }
        }

        public void EnableAccelerators()
        {
            AcceleratorEnabler.Enable(ColorContext.GetInterface());
        }

        public void DisableAccelerators()
        {
            AcceleratorDisabler.Disable(ColorContext.GetInterface());
        }
    }
}
