using System;

public class GL_Time : Singleton<GL_Time>
{
    /// <summary>
    /// Wall-clock seconds since 1970, so a countdown runs on while the game is closed.
    /// </summary>
    public double CalculateSeconds()
    {
        return (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
}
