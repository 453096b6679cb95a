/// <summary>
/// One draggable picture of the drag-drop pictures question; correctAnswer is the id of the answer
/// whose zone it belongs to. It drags like the grid question's pictures (DragHandler).
/// </summary>
public class DragRepeatingPictureUI : DragHandler
{
    public int answerId;
    public string correctAnswer;
}
