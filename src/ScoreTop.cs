/// <summary>
/// Name and score entry, stamped on creation with the local date as yyyy-MM-dd.
/// </summary>
public class ScoreTop
{
    public int score;
    public string name;
    public string date = System.DateTime.Now.ToString ("yyyy-MM-dd");

    public ScoreTop ()
    {

    }
}
