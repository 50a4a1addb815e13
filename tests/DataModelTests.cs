using System;
using System.Collections.Generic;
using System.IO;
using SequenceCleaner.Data;
using Xunit;

/// <summary>
/// Each test runs in a new temporary folder made the current directory, where DataModel looks for
/// Config.txt. The current directory is process-wide, so these tests stay in this one class.
/// </summary>
public class DataModelTests : IDisposable
{
    String oldDirectory = Directory.GetCurrentDirectory();
    String folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public DataModelTests()
    {
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(oldDirectory);
        Directory.Delete(folder, true);
    }

    private DataModel model(String fileName, String[] config, params String[] data)
    {
        if (config != null)
        {
            File.WriteAllLines(Path.Combine(folder, "Config.txt"), config);
        }
        String path = Path.Combine(folder, fileName);
        File.WriteAllLines(path, data);
        return new DataModel(path);
    }

    [Fact]
    public void CleansFileWithConfigRules()
    {
        DataModel dm = model("data.txt",
            new String[] { "# rules", "gene", "//", "ORIGIN*", "NNNN<=>N^n" },
            "x gene1 a", "ACGT", "//", "ORIGIN 1", "", "ANNNNA");
        dm.process();

        Assert.Equal(new List<string> { ">gene1 a\r\n", "x gene1 a\r\n", "ACGT\r\n", "N\n" },
            dm.getProcessedData());
        Assert.Equal(Path.Combine(folder, "data_cleaned.txt"), dm.getDestinationFileName());
    }

    [Fact]
    public void GeneTermLineAndSubstitutionOrder()
    {
        // The gene term line only leaves its header, a '*' substitution is never applied, and
        // the first matching substitution wins, also over a later rule with the same source text.
        DataModel dm = model("data.txt",
            new String[] { "gene", "A*<=>x", "AC<=>1", "A<=>2", "A<=>3" },
            "gene", "A*", "ACG");
        dm.process();

        Assert.Equal(new List<string> { ">gene\r\n", "2", "1" }, dm.getProcessedData());
    }

    [Fact]
    public void DestinationNames()
    {
        String[] config = { "gene" };
        Assert.Equal(Path.Combine(folder, "data_cleaned"),
            model("data", config).getDestinationFileName());
        Assert.Equal(Path.Combine(folder, "a_cleaned.b"),
            model("a.b.txt", config).getDestinationFileName());
    }

    [Fact]
    public void MissingConfigThrows()
    {
        Exception e = Assert.Throws<FileNotFoundException>(() => model("data.txt", null, "gene"));
        Assert.Contains("Config.txt", e.Message);
    }
}
