// Stands in for the control system's SIMPL+ library (Crestron.Logos.SplusLibrary), which hosts
// this code on site.
using System.Threading;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        /// <summary>
        /// Waits the given number of hundredths of a second.
        /// </summary>
        public static void Delay(int hundredths)
        {
            Thread.Sleep(hundredths * 10);
        }
    }
}
