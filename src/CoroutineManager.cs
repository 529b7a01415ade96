/// <summary>
/// Scene object that runs the coroutines of plain classes (GameMain, the server calls). SingleNetworking
/// is true while a blocking request is out; GameMain.DoGame skips its frames meanwhile.
/// </summary>
public class CoroutineManager : Scenegleton<CoroutineManager>
{
    public bool SingleNetworking;
}
