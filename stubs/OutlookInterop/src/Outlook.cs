/*
 * Stands in for the Office Outlook interop assembly (Microsoft.Office.Interop.Outlook, not served),
 * with only the types that OutlookHelper's COM checks name, so that they compile. There is no COM
 * here: nothing can be attached to, so IsOutlookSignedIn finds no OUTLOOK process and returns false
 * before it uses them, and mail goes through SMTP.
 */
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>The running Outlook application.</summary>
    public interface Application
    {
        NameSpace GetNamespace(string Type);
        NameSpace Session { get; }
    }

    /// <summary>A session namespace ("MAPI").</summary>
    public interface NameSpace
    {
        Accounts Accounts { get; }
    }

    /// <summary>The accounts of a session.</summary>
    public interface Accounts
    {
        int Count { get; }
    }
}
