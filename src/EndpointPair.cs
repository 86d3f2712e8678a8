/// <summary>
/// This holds a snapshot of the zone's start and end values, taken at construction.
/// </summary>
internal sealed class EndpointPair
{
	public double StartValue;

	public double EndValue;

	public EndpointPair(IZone zone)
	{
		StartValue = ValueTransform.GetStart(zone);
		EndValue = EndValueConverter.GetEnd(zone);
	}
}
