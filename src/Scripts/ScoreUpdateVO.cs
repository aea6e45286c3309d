/// <summary>
/// Carries one total score in a public field, with no logic.
/// </summary>
public class ScoreUpdateVO
{
    public ScoreUpdateVO ()
    {
    }


    public int TotalScore;
}
