/// <summary>
/// The project's own log for the debug panels. Here the screen is the host's output: Out prints a
/// line, CLR marks where the panels' log was cleared.
/// </summary>
public static class Console
{
    public static void Out(string str)
    {
        System.Console.WriteLine(str);
    }

    public static void CLR()
    {
        System.Console.WriteLine("[console] cleared");
    }
}
