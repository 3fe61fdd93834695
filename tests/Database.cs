using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrara.Tests
{
    /// <summary>
    /// Makes a fresh database from the schema file once a run, at the path that the tests' config
    /// names; Utils.Dataclass and every new SdDB then open it.
    /// </summary>
    public static class Database
    {
        private static bool created;

        public static void Create()
        {
            if (created)
                return;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete("jalrara-tests.sdf");
            new SdDB(Utils.ConnectionString).ExecuteCommand(File.ReadAllText("Schema.sql"));
            created = true;
        }
    }
}
