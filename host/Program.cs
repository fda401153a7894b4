using System;
using System.IO;

/// <summary>
/// Runs the game: builds the start scene, then carries out commands from the script file given, else from
/// standard input, one per line.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Shell shell = new Shell();
        shell.Start();
        string line;
        while (!shell.quit && !UnityEngine.Application.quitRequested && (line = input.ReadLine()) != null)
        {
            if (args.Length > 0 && line.Trim().Length > 0)
            {
                Console.WriteLine("> " + line);
            }
            try
            {
                Console.Write(shell.Execute(line));
            }
            catch (Exception e)
            {
                Exception inner = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("error: " + inner.Message);
            }
        }
        return 0;
    }
}
