using System;
using System.Windows.Forms;

/// <summary>
/// Starts the program with FilterAction as its main window.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        Application.Run(new FilterAction());
    }
}
