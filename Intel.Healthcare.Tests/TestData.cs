using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Intel.Healthcare.Device;
using Intel.Healthcare.Exception;
using Xunit;

// The stand-in reads its data files from environment variables, which the whole process shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Intel.Healthcare.Tests
{
    static class TestData
    {
        /// <summary>Writes the lines to a new file and points the stand-in's variable at it.</summary>
        public static string Use(string variable, params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable(variable, path);
            return path;
        }

        /// <summary>How many more devices can be reserved now: a device a form holds is one less.</summary>
        public static int FreeDevices()
        {
            List<BarcodeReader> readers = new List<BarcodeReader>();
            try
            {
                while (true)
                {
                    readers.Add(new BarcodeReader());
                    readers[readers.Count - 1].ReserveDevice(0);
                }
            }
            catch (HealthcareException)
            {
            }
            readers.ForEach(r => r.ReleaseDevice());
            return readers.Count - 1;
        }

        /// <summary>Calls a form's handler as its window does.</summary>
        public static void Handle(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }
    }
}
