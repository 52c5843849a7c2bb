/*
 * Picks the instance kind from the second argument, then hands it and the first argument to
 * OfficeCommunication and runs that. Ctrl+C is cancelled and turned into a call to Exit.
 */
using System;

namespace BelsaTo
{
    static class Program
    {
        //参数: <guid> <ppt|excel>
        static int Main(string[] args)
        {
            OfficeInstanceBase impl = null;
            if (args.Length == 2 && args[1] == "ppt")
            {
                impl = new PresentationInstance();
            }
            else if (args.Length == 2 && args[1] == "excel")
            {
                impl = new WorkbookInstance();
            }

            // Any other argument count or kind prints the usage line and exits with code 1.
            if (impl == null)
            {
                Console.Error.WriteLine("usage: BelsaTo <guid> <ppt|excel>");
                return 1;
            }

            OfficeCommunication communication = new OfficeCommunication(args[0], impl);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                communication.Exit();
            };
            communication.Run();
            return 0;
        }
    }
}
