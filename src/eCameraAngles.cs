/// <summary>
/// Named camera angles; only one, leftside, is defined.
/// </summary>
public enum eCameraAngles
{
	leftside
}
