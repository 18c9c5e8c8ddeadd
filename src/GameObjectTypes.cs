/// <summary>
/// Lists level object kinds; its one member, HighBlock, has value 1.
/// </summary>
public enum GameObjectTypes
{
    HighBlock = 1

}
