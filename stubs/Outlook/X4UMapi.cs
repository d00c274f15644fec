// Stand-in for the X4UMapi helper, which reads a mail item through its MAPI object. It reads the
// stand-in MailItem behind MAPIOBJECT: the sender's name, the body above the signature, and the
// signature block, which starts at the usual "-- " separator line.
using Microsoft.Office.Interop.Outlook;

public static class X4UMapi
{
    private const string SignatureSeparator = "\n-- \n";

    public static string GetInvolvementString(object mapiObject)
    {
        return ((MailItem)mapiObject).SenderName;
    }

    public static string GetOriginalBodyRef(object mapiObject)
    {
        string body = Body(mapiObject);
        int at = body.IndexOf(SignatureSeparator);
        return at < 0 ? body : body.Substring(0, at);
    }

    public static string GetSignature(object mapiObject)
    {
        string body = Body(mapiObject);
        int at = body.IndexOf(SignatureSeparator);
        return at < 0 ? "" : body.Substring(at + SignatureSeparator.Length);
    }

    private static string Body(object mapiObject)
    {
        return (((MailItem)mapiObject).Body ?? "").Replace("\r\n", "\n");
    }
}
