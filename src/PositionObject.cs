/// <summary>
/// Flat transform record: position, scale and rotation as separate x, y and z floats, plus an
/// integer width and height.
/// </summary>
public class PositionObject
{
    public float _positionX { get; set; }
    public float _positionY { get; set; }
    public float _positionZ { get; set; }
    public float _scaleX { get; set; }
    public float _scaleY { get; set; }
    public float _scaleZ { get; set; }
    public float _rotatX { get; set; }
    public float _rotatY { get; set; }
    public float _rotatZ { get; set; }
    public int _width { get; set; }
    public int _height { get; set; }
}
