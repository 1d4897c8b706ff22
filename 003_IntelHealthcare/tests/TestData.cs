using System;
using System.IO;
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
    }
}
