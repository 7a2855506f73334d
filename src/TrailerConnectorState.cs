/// <summary>
/// Trailer hitch states of CarConnector, in the order the player meets them.
/// </summary>
public enum TrailerConnectorState
{
	none,
	canConnect,
	connected,
	canDisconnect
}
