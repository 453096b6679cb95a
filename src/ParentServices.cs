using System.Collections;
using WebService;

/// <summary>
/// The parent app's web-service client: the same requests as Services, on the ParentAppConstant
/// addresses (their query strings are part of the URL).
/// </summary>
public class ParentServices
{
    private Services mService;

    public ParentServices(JSONInterface caller, string url, string flag)
    {
        mService = new Services(caller, url, flag);
    }

    public IEnumerator CallPostService()
    {
        return mService.CallSevicePOST();
    }

    public IEnumerator CallSevicePOSTList(string json)
    {
        return mService.CallSevicePOSTList(json);
    }
}
