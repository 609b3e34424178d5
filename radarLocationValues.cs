/// <summary>
/// Where Radar draws its map on the screen.
/// </summary>
public enum radarLocationValues
{
	topLeft,
	topCenter,
	topRight,
	middleLeft,
	middleCenter,
	middleRight,
	bottomLeft,
	bottomCenter,
	bottomRight,
	custom
}
