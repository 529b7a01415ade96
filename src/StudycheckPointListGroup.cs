/// <summary>
/// Study-check card layouts "1" to "20", layout "n" holding n cards. Up to 5 cards stand in one
/// column (card style 1), up to 10 in two columns of five (style 2); with more, ten cards
/// (style 3) fill each screen and the later ones lie one screen width (1000) further right, to be
/// paged in.
/// </summary>
public class StudycheckPointListGroup : PointListGroup
{
    private const int MAX_CARDS = 20;

    public StudycheckPointListGroup()
    {
        for (int n = 1; n <= MAX_CARDS; n++)
        {
            PointList list = new PointList("" + n, n <= 5 ? 1 : n <= 10 ? 2 : 3);
            for (int seq = 0; seq < n; seq++)
            {
                int row = seq % 5;
                int column = (seq / 5) % 2;
                int screen = seq / 10;
                int x = n <= 5 ? 500 : 300 + 400 * column;
                list.add(x + 1000 * screen, 300 + 120 * row);
            }
            add(list);
        }
    }
}
