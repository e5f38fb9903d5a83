/// <summary>
/// Two screen orientation values: portrait and landscape.
/// </summary>
public enum UniWebViewOrientation {
	Portrait,
	LandScape,
}
