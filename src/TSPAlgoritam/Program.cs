/*
 * Starts the application by running the TSPAlgoritam window's message loop.
 */
using System;
using System.Windows.Forms;

namespace tsp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new TSPAlgoritam());
        }
    }
}
