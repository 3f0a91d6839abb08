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
#if NO_APP
                Console.Error.WriteLine("the app is not in this build yet");
                return 1;
#else
                phone.Start(() => new CourierApp.App());
#endif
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
