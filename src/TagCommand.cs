/// <summary>
/// An app-level command the player runs when the page shows (e.g. "B", "M", "P", "GC1").
/// </summary>
public class TagCommand : Tag
{
    private string command;

    public TagCommand(string command)
    {
        this.command = command;
    }

    public override string getElementName()
    {
        return "command";
    }

    public override void writeAttributes(TagWriter writer)
    {
        writer.attribute("command", command);
        base.writeAttributes(writer);
    }
}
