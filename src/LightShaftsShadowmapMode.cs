/// <summary>
/// Picks a dynamic or static shadowmap mode, with explicit values 0 and 1.
/// </summary>
public enum LightShaftsShadowmapMode
{
	Dynamic = 0
	, Static = 1
}
