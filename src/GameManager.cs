/// <summary>
/// Holds one ActiveChars count in a single instance, created the first time Instance is read.
/// </summary>
public class GameManager
{
    static GameManager instance;
    public int ActiveChars;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
