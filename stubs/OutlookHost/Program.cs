// Stand-in for the Outlook host's part: it opens a mailbox file, creates the stand-in Application,
// loads the add-in and raises its Startup as Outlook does, carries out the user's commands, then
// raises Shutdown and saves the mailbox. Commands: "wait SECONDS" keeps Outlook open meanwhile.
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
                Console.Error.WriteLine("usage: OutlookHost.exe <mailbox.json> [wait SECONDS]...");
                return 2;
            }
            Application application = Application.Load(args[0]);
            var addIn = new TorleRen.ThisAddIn(application);
            addIn.ThisAddIn_Startup(application, EventArgs.Empty);
            Console.WriteLine("add-in started on " + args[0]);
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "wait")
                    System.Threading.Thread.Sleep(int.Parse(args[i + 1]) * 1000);
            }
            addIn.ThisAddIn_Shutdown(application, EventArgs.Empty);
            application.Save(args[0]);
            Console.WriteLine("add-in stopped, mailbox saved");
            return 0;
        }
    }
}
