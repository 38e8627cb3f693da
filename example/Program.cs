using System;

/// <summary>
/// Starts the game: loads the start scene (Wiz, or the scene named by the argument) and runs the commands
/// typed on standard input, one a line, until `quit` or the end of input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var runner = new Runner(args.Length > 0 ? args[0] : "Wiz");
        string line;
        while ((line = System.Console.In.ReadLine()) != null)
        {
            if (!runner.Execute(line)) return;
        }
        runner.Execute("quit");
    }
}
