/*
 * Starts the program on an STA thread, then calls Program.Main.
 */
using System;

internal static class Module
{
    [STAThread]
    private static void Main()
    {
        App.Resources.Program.Main();
    }
}
