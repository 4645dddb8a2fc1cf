// The start: does the host's part. It builds the scenes, loads "menu", then runs the commands
// read from standard input, one a line, and saves PlayerPrefs at the end.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "playerprefs.txt");
        Host.Start(prefs);
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
            Host.Run(line);
        Host.Stop();
    }
}
