using System;

/// <summary>
/// The start: `dotnet run --project host [-- --debug] [--prefs FILE]`, then commands on standard
/// input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        bool debug = Array.IndexOf(args, "--debug") >= 0;
        int p = Array.IndexOf(args, "--prefs");
        Host.Start(debug, p >= 0 && p + 1 < args.Length ? args[p + 1] : null);
        Console.WriteLine(Host.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            Console.WriteLine(Host.Do(line));
        }
    }
}
