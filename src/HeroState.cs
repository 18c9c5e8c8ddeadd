/// <summary>
/// Hero movement states: Run has value 1 and Jump has value 2.
/// </summary>
public enum HeroState{
    Run = 1,
    Jump = 2
}
