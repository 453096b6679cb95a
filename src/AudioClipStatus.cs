/// <summary>
/// Download state of a read-aloud clip. A new reader holds the default value and must start the
/// download on the first tap, whichever "not yet" name its code tests, so the three share 0.
/// </summary>
public enum AudioClipStatus
{
    None = 0,
    NotDownloadStarted = None,
    NotDownloaded = None,
    Downloading = 1,
    Downloaded = 2
}
