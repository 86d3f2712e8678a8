/// <summary>
/// Holds a copy of a zone's start and end, taken at construction.
/// </summary>
internal sealed class EndpointPair
{
	public double StartValue;

	public double EndValue;

	public EndpointPair(IZone zone)
	{
		StartValue = zone.Start;
		EndValue = zone.End;
	}
}
