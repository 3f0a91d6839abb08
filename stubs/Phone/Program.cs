// Stand-in for the phone: runs the app and reads the user's commands, one a line, from standard input.
using System;

namespace Phone
{
    static class Program
    {
        static int Main()
        {
            using (var phone = new Handset())
            {
                phone.Start(() => new CourierApp.App());
                Console.Write(phone.Screen());
                string line;
                while (!phone.Quit && (line = Console.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        continue;
                    Console.WriteLine("> " + line.Trim());
                    Console.Write(phone.Run(line));
                    Console.Out.Flush();
                }
            }
            return 0;
        }
    }
}
