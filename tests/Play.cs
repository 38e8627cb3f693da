using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the host runner (example) as a player would: a process in the repo root, typed commands on its
/// standard input, everything it prints returned.
/// </summary>
public static class Play
{
    public static readonly string Root = Path.GetFullPath(typeof(Play).Assembly
        .GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "RepoRoot").Value);

    /// <summary>A fresh folder for one run's save (GAME_DATA_DIR) and cloud store (PARSE_DIR).</summary>
    public static string NewDataDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>A fresh data dir whose save has the language chosen and these save elements.</summary>
    public static string DataDirWithSave(string elements)
    {
        string dir = NewDataDir();
        Directory.CreateDirectory(Path.Combine(dir, "save"));
        File.WriteAllText(SaveFile(dir), "<SaveTrunk><m_hasDoneFirstTimeSelectLang>true</m_hasDoneFirstTimeSelectLang>" + elements + "</SaveTrunk>");
        return dir;
    }

    /// <summary>Runs body in the repo root, where the game reads its Resources, and puts the working folder back.</summary>
    public static void InRoot(Action body)
    {
        string oldDir = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(Root);
        try
        {
            body();
        }
        finally
        {
            Directory.SetCurrentDirectory(oldDir);
        }
    }

    public static string SaveFile(string dataDir)
    {
        return Path.Combine(dataDir, "save", "SaveTrunk.xml");
    }

    public static string Run(string commands, string dataDir = null, string scene = null)
    {
        dataDir ??= NewDataDir();
        var psi = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = Root,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        psi.ArgumentList.Add("exec");
        psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
        if (scene != null) psi.ArgumentList.Add(scene);
        psi.Environment["GAME_DATA_DIR"] = Path.Combine(dataDir, "save");
        psi.Environment["PARSE_DIR"] = Path.Combine(dataDir, "cloud");
        using var process = Process.Start(psi);
        var output = process.StandardOutput.ReadToEndAsync();
        var errors = process.StandardError.ReadToEndAsync();
        process.StandardInput.Write(commands);
        process.StandardInput.Close();
        if (!process.WaitForExit(180000)) process.Kill(true);
        return output.Result + errors.Result;
    }

    /// <summary>
    /// Runs the same runner inside this test process, in an assembly load context of its own (fresh
    /// statics), so that a test may first make its own call into the game or a stand-in: prepare gets a
    /// lookup of that context's types by name.
    /// </summary>
    public static string RunInProcess(string commands, Action<Func<string, Type>> prepare = null, string dataDir = null)
    {
        dataDir ??= NewDataDir();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(dataDir, "save"));
        Environment.SetEnvironmentVariable("PARSE_DIR", Path.Combine(dataDir, "cloud"));
        string oldDir = Directory.GetCurrentDirectory();
        TextWriter oldOut = System.Console.Out;
        var output = new StringWriter();
        var context = new RunContext();
        try
        {
            Directory.SetCurrentDirectory(Root);
            System.Console.SetOut(output);
            Assembly[] assemblies = new[] { "UnityEngine", "Plugins", "Game", "example" }
                .Select(n => context.LoadFromAssemblyName(new AssemblyName(n))).ToArray();
            Func<string, Type> types = n => assemblies.Select(a => a.GetType(n)).First(t => t != null);
            prepare?.Invoke(types);
            Type runnerType = types("Runner");
            object runner = Activator.CreateInstance(runnerType, "Wiz");
            MethodInfo execute = runnerType.GetMethod("Execute");
            foreach (string line in commands.Split('\n'))
            {
                if (line.Length > 0 && !(bool)execute.Invoke(runner, new object[] { line })) break;
            }
        }
        finally
        {
            System.Console.SetOut(oldOut);
            Directory.SetCurrentDirectory(oldDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            Environment.SetEnvironmentVariable("PARSE_DIR", null);
            context.Unload();
        }
        return output.ToString();
    }

    /// <summary>
    /// Loads the game's assemblies from the test's folder itself: a context that left them to the default
    /// one would share the test process's copies and their statics.
    /// </summary>
    private sealed class RunContext : AssemblyLoadContext
    {
        public RunContext() : base("run", true) { }

        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }
    }
}
