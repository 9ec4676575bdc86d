/// <summary>
/// Names the same five states, in the same order, as Hero_State.
/// </summary>
public enum Enemy_State
{
    NORMAL,
    HURT,
    AI,
    DIE,
    SLEEP

}
