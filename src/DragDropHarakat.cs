/// <summary>
/// The harakat draggable: DragDropUI's behaviour; HarakatBox reads the shared DragedObject when a
/// mark is dropped on a letter's slots.
/// </summary>
public class DragDropHarakat : DragDropUI
{
}
