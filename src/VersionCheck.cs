/*
 * Reports the host as unsupported when a field taken from its version number, by a shift and a
 * mask, falls below a minimum.
 */
using Autodesk.Max;

internal sealed class VersionCheck : IHostAppInfo
{
    public bool IsHostAppSupported()
    {
        if ((uint)((int)(GlobalInterface.Instance.Get3DSMAXVersion() >> ConstantProvider.GetInt(6)) & ConstantProvider.GetInt(40)) < (uint)ConstantProvider.GetInt(41))
        {
            return false;
        }
        return true;
    }
}
