/*
 * Writes a started.txt marker into its base directory, then exits.
 */
using System;
using System.IO;

static class Program
{
    static void Main()
    {
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "started.txt"), "started");
    }
}
