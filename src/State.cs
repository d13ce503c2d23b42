/// <summary>
/// Lists five states: stop, walk, back, run and jump.
/// </summary>
public enum State
{
    Stop,
    Walk,
    Back,
    Run,
    Jump
}
