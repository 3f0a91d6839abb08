// Stand-in for the phone: runs the app and reads the user's commands, one a line, from standard input
// (typed by hand, or from a file: lines starting with # are comments). The screen follows each command.
using System;

namespace Phone
{
    static class Program
    {
        static int Main()
        {
            bool typed = !Console.IsInputRedirected;
            using (var phone = new Handset())
            {
                phone.Start(() => new CourierApp.App());
                Console.Write(phone.Screen());
                while (!phone.Quit)
                {
                    if (typed)
                        Console.Write("> ");
                    var line = Console.ReadLine();
                    if (line == null)
                        break;
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        continue;
                    if (!typed)
                        Console.WriteLine("> " + line.Trim());
                    Console.Write(phone.Run(line));
                    Console.Out.Flush();
                }
            }
            return 0;
        }
    }
}
