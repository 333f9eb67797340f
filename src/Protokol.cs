namespace Common
{
    /// <summary>
    /// The protocol entry that Global.protokol holds for the running application.
    /// </summary>
    public class Protokol
    {
    }
}
