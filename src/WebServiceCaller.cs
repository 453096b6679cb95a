/// <summary>
/// Helpers for the legacy .asmx replies.
/// </summary>
public static class WebServiceCaller
{
    /// <summary>
    /// Strips the XML wrapper an .asmx string reply comes in
    /// (&lt;?xml …?&gt;\r\n&lt;string xmlns="http://tempuri.org/"&gt;…&lt;/string&gt;). The line break after the
    /// declaration stays, so an empty list reads "\r\n[]".
    /// </summary>
    public static void ReplaceString(ref string json)
    {
        json = json.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", string.Empty);
        json = json.Replace("<string xmlns=\"http://tempuri.org/\">", string.Empty);
        json = json.Replace("</string>", string.Empty);
    }
}
