// Does Outlook's part and no more: opens the stand-in Outlook with a folder window on the contacts
// and a mail window on a new e-mail, loads the add-in as Outlook does, and runs until both windows
// close.
using System;
using Extensibility;
using Microsoft.Office.Interop.Outlook;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application outlook = new Application();
        NameSpace mapi = outlook.GetNamespace("MAPI");

        Explorer explorer = outlook.Explorers.Add(mapi.GetDefaultFolder(OlDefaultFolders.olFolderContacts));

        IDTExtensibility2 addIn = (IDTExtensibility2)Activator.CreateInstance(Type.GetType("AyaNovaOL.Connect, AyaNovaOL"));
        Array custom = new object[0];
        addIn.OnConnection(outlook, ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
        addIn.OnStartupComplete(ref custom);

        MailItem mail = (MailItem)mapi.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Add(OlItemType.olMailItem);
        mail.SenderName = "Acme Plumbing";
        mail.To = "service@example.com";
        mail.Subject = "Leaking boiler";
        mail.SentOn = DateTime.Now;
        mail.Body = "The boiler in the basement leaks again.\n-- \nJo Acme, Acme Plumbing";
        mail.Save();
        Inspector inspector = outlook.Inspectors.Add(mail);

        int open = 2;
        explorer.Close += delegate { if (--open == 0) System.Windows.Forms.Application.ExitThread(); };
        inspector.Close += delegate { if (--open == 0) System.Windows.Forms.Application.ExitThread(); };
        explorer.Display();
        inspector.Display();
        System.Windows.Forms.Application.Run();

        addIn.OnBeginShutdown(ref custom);
        addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
    }
}
