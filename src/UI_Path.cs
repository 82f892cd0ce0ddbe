/// <summary>
/// Resource paths of the game's UI windows, such as the start window.
/// </summary>
public static class UI_Path
{
    public const string Win_Start = "UI/Win_Start";
}
