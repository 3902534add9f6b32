/// <summary>
/// A character's name and class, and the class and faction enums.
/// </summary>
public class Character
{
    public enum ClassType { SOLDIER, MEDIC, SCOUT }
    public enum Faction { NONE, RAIDERS, GUARDS }

    public string Name;
    public ClassType Class;
}
