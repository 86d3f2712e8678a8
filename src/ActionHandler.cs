/*
 * Opens the host's environment and effects dialog; the node argument is ignored.
 */
using Autodesk.Max;

internal sealed class ActionHandler : IEffectWindow
{
    private IInterface13 ip = GlobalInterface.Instance.COREInterface13;

    public void ShowEffectFor( INode node )
    {
        ip.OpenEnvEffectsDialog();
    }
}
