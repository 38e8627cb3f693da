using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The project's own log: each line is printed and kept until CLR, for the debug panels.
/// </summary>
public static class Console
{
    private static List<string> m_lines = new List<string>();

    public static void Out(string str)
    {
        System.Console.WriteLine(str);
        m_lines.Add(str);
    }

    public static void CLR()
    {
        m_lines.Clear();
    }
}
