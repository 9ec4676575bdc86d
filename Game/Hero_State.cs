/// <summary>
/// Same five states, in the same order, as Enemy_State, so their numbers match.
/// </summary>
public enum Hero_State
{
    NORMAL,
    HURT,
    AI,
    DIE,
    SLEEP,
}
