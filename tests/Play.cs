using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the host on scenes given as strings and returns what it printed.
/// </summary>
public static class Play
{
    public static string Run(Dictionary<string, string> scenes, string first, string commands)
    {
        var output = new StringWriter();
        var host = new Host(null, scenes, output);
        host.Execute("load " + first);
        host.Run(new StringReader(commands));
        return output.ToString();
    }
}
