// Stand-in for the Outlook host's part: it opens a mailbox file, creates the stand-in Application,
// loads the add-in and raises its Startup as Outlook does, then Shutdown, and saves the mailbox.
using System;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: OutlookHost.exe <mailbox.json>");
                return 2;
            }
            Application application = Application.Load(args[0]);
            var addIn = new TorleRen.ThisAddIn(application);
            addIn.ThisAddIn_Startup(application, EventArgs.Empty);
            Console.WriteLine("add-in started on " + args[0]);
            addIn.ThisAddIn_Shutdown(application, EventArgs.Empty);
            application.Save(args[0]);
            Console.WriteLine("add-in stopped, mailbox saved");
            return 0;
        }
    }
}
