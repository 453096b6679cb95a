/// <summary>
/// Whether a reader's AudioSource is playing; a new reader is not playing.
/// </summary>
public enum AudioSourceStatus
{
    NotPlaying = 0,
    Playing = 1
}
