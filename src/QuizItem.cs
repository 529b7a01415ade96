/// <summary>
/// Position and label of one answer button of a quiz.
/// </summary>
public class QuizItem
{
    private int x;
    private int y;
    private string label;

    public QuizItem(int x, int y, string label)
    {
        this.x = x;
        this.y = y;
        this.label = label;
    }

    public string getLabel() { return label; }
    public int getX() { return x; }
    public int getY() { return y; }
}
