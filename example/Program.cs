/*
 * Prints the settings held by the shared BuildProps.Props instance, its full version string and
 * the Windows version checks to the console, then saves those settings as BuildProps.xml in the
 * working directory.
 */
using System;
using System.Reflection;

namespace Ixledor.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            // The public fields are the settings read from the embedded BuildProps.xml.
            foreach (FieldInfo field in typeof(BuildProps).GetFields())
            {
                // With no binding flags, GetFields lists only public fields, and each value is
                // read from the shared Props instance.
                Console.WriteLine("{0} = {1}", field.Name, field.GetValue(BuildProps.Props));
            }
            Console.WriteLine("FullVersionStr = " + BuildProps.Props.FullVersionStr);
            Console.WriteLine("IsXP = {0}, IsVista = {1}, IsWin7 = {2}", BuildProps.IsXP(), BuildProps.IsVista(), BuildProps.IsWin7());
            Console.WriteLine("IsAtLeastXP = {0}, IsAtLeastVista = {1}, IsAtLeastWin7 = {2}",
                BuildProps.IsAtLeastXP(), BuildProps.IsAtLeastVista(), BuildProps.IsAtLeastWin7());

            BuildProps.SaveBuildProps();
            Console.WriteLine("BuildProps.xml was written to the working directory: " + Environment.CurrentDirectory);
        }
    }
}
