/// <summary>
/// The world map screen: draws the map that SetMap is given and moves the player's token on it.
/// </summary>
public class WorldMap : MapManager
{
}
