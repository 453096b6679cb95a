/// <summary>
/// One bookshelf tab button: shown selected or not like the parent app's child tabs (ChildInfoTab).
/// </summary>
public class TabActivator : ChildInfoTab
{
}
