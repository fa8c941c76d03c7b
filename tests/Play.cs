using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the host on scenes given as strings and returns what it printed; setup runs on the fresh
/// prefs before the first scene loads.
/// </summary>
public static class Play
{
    public static string Run(Dictionary<string, string> scenes, string first, string commands, Action setup = null)
    {
        var output = new StringWriter();
        var host = new Host(null, scenes, output);
        if (setup != null) setup();
        host.Execute("load " + first);
        host.Run(new StringReader(commands));
        return output.ToString();
    }
}
