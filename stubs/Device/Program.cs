// Stand-in for the Android phone: the console device. Starts the app on the Android stand-in (fresh install), prints the screen, then runs the
// commands read from standard input, one a line, printing the screen after each.
using System;
using System.Globalization;
using System.Threading;
using Android.Host;

namespace NorraNix.Device
{
    public static class Program
    {
        public static void Main()
        {
            using (Android.Host.Device device = Android.Host.Device.Start(typeof(NorraNix.ActMainActivity).Assembly))
            {
                Console.Write(device.Screen());
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) continue;
                    if (words[0] == "quit") break;
                    Console.WriteLine("> " + line.Trim());
                    try
                    {
                        Run(device, words);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("error: " + e.Message);
                    }
                    Console.Write(device.Screen());
                }
            }
        }

        private static void Run(Android.Host.Device device, string[] words)
        {
            string arg = words.Length > 1 ? words[1] : null;
            string rest = words.Length > 2 ? words[2] : "";
            switch (words[0])
            {
                case "type": device.Type(arg, rest); break;
                case "click": device.Click(rest == "" ? arg : arg + " " + rest); break;
                case "check": device.Check(arg); break;
                case "rate": device.Rate(arg, float.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "select": device.Select(arg, int.Parse(rest)); break;
                case "item": device.ClickItem(arg, int.Parse(rest)); break;
                case "button": device.Button(arg == "positive"); break;
                case "menu": device.Menu(arg); break;
                case "back": device.Back(); break;
                case "show": break;
                case "wait": Thread.Sleep((int)(double.Parse(arg, CultureInfo.InvariantCulture) * 1000)); device.Idle(); break;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        }
    }
}
