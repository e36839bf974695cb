/// <summary>
/// Two shadowmap modes, stored as the plain integers 0 (Dynamic) and 1 (Static).
/// </summary>
public enum LightShaftsShadowmapMode
{
	Dynamic = 0,
	Static = 1
};
