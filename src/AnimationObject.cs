/// <summary>
/// Describes one animation: an end point, a speed and a next-action code, plus two private
/// properties with no public access.
/// </summary>
public class AnimationObject
{
    private PositionObject _position { get; set; }

    private string _spriteName { get; set; }

    public PositionObject endPoint { get; set; }

    public float SPEED { get; set; }

    public int nextAction { get; set; }
}
