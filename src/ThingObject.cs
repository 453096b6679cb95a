/// <summary>
/// Display settings shared by on-screen objects: image and sound names, an animation, type, size,
/// position, colour name and font size.
/// </summary>
public class ThingObject
{
    public ThingObject()
    {
    }
    public string _image { get; set; }
    public string _sound { get; set; }
    public AnimationObject _animation { get; set; }
    public string type { get; set; }
    public string size { get; set; }
    public PositionObject positionObject { get; set; }
    public string colorName { get; set; }
    public int FONT_SIZE { get; set; }
}
