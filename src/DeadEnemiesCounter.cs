/// <summary>
/// The cash earned this run; it is added to the saved "Cash" only on game over or win.
/// </summary>
public class DeadEnemiesCounter {
    public static int earnedcash;
}
