using System;

namespace Galmevo.BlastersDesktop
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
        }
    }
}
