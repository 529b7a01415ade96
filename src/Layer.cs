/// <summary>
/// Drawing layer of a tag; higher layers are drawn on top.
/// </summary>
public class Layer
{
    private int? layerNum;

    public Layer(int layerNum)
    {
        this.layerNum = layerNum;
    }

    public int? getLayerNum()
    {
        return layerNum;
    }

    public override string ToString()
    {
        return layerNum.ToString();
    }
}
