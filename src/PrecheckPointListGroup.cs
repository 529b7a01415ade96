/// <summary>
/// Holds the fixed card anchors for one-, two- and three-column layouts. Each list is keyed by its
/// column count and filled top to bottom in rows 140 apart, from y 200 to 760.
/// </summary>
public class PrecheckPointListGroup : PointListGroup {

    public const string POINTLIST_1_COLUMN = "1";
    public const string POINTLIST_2_COLUMN = "2";
    public const string POINTLIST_3_COLUMN = "3";

    private readonly PointList pointList1 = new PointList(POINTLIST_1_COLUMN, 1);
    private readonly PointList pointList2 = new PointList(POINTLIST_2_COLUMN, 1);
    private readonly PointList pointList3 = new PointList(POINTLIST_3_COLUMN, 1);

    public PrecheckPointListGroup() {
        add(pointList1);
        add(pointList2);
        add(pointList3);

        // One column of five at x 500.
        pointList1.add(500, 200);
        pointList1.add(500, 340);
        pointList1.add(500, 480);
        pointList1.add(500, 620);
        pointList1.add(500, 760);

        // Two columns of five at x 300 and then x 700, so indexes 0-4 form the left column and 5-9
        // the right.
        pointList2.add(300, 200);
        pointList2.add(300, 340);
        pointList2.add(300, 480);
        pointList2.add(300, 620);
        pointList2.add(300, 760);
        pointList2.add(700, 200);
        pointList2.add(700, 340);
        pointList2.add(700, 480);
        pointList2.add(700, 620);
        pointList2.add(700, 760);

        // Three columns of five at x 180, 500 and 820, covering indexes 0-4, 5-9 and 10-14.
        pointList3.add(180, 200);
        pointList3.add(180, 340);
        pointList3.add(180, 480);
        pointList3.add(180, 620);
        pointList3.add(180, 760);
        pointList3.add(500, 200);
        pointList3.add(500, 340);
        pointList3.add(500, 480);
        pointList3.add(500, 620);
        pointList3.add(500, 760);
        pointList3.add(820, 200);
        pointList3.add(820, 340);
        pointList3.add(820, 480);
        pointList3.add(820, 620);
        pointList3.add(820, 760);


    }


}
