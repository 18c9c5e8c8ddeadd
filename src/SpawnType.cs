/// <summary>
/// Spawn point kinds: StartLocation has value 1 and TelePortala has value 2.
/// </summary>
public enum SpawnType
{
    StartLocation = 1,
    TelePortala = 2
}
