/*
 * Declares an entry point that does nothing, so running this assembly directly exits at once.
 */
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Timers;


namespace BrariLio
{
    public class Program
    {
        public static void Main(string[] args)
        {
           
        }
    }
}
