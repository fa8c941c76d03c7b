/*
 * Drives the main menu scene. The time-trial toggle and the field write the prefs ObjectiveTime
 * and istime, Play loads levelselecion, and Exit opens a confirmation popup whose buttons either
 * close it or quit.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MenuTests
{
    const string Menu = @"
new Menu
add Menu menu
new Menu/TimeTrial
add Menu/TimeTrial Toggle
new Menu/Time
add Menu/Time InputField
new Menu/Play
add Menu/Play Button
on Menu/Play Menu menu.play
new Menu/Exit
add Menu/Exit Button
on Menu/Exit Menu menu.exit
new Menu/ExitPopup inactive
new Menu/ExitPopup/Yes
add Menu/ExitPopup/Yes Button
on Menu/ExitPopup/Yes Menu menu.exityes
new Menu/ExitPopup/No
add Menu/ExitPopup/No Button
on Menu/ExitPopup/No Menu menu.exitno
set Menu menu.exitpopup Menu/ExitPopup
set Menu menu.timeAmountObject Menu/Time
set Menu menu.timeAmountField Menu/Time
set Menu menu.togle Menu/TimeTrial
";

    static string Run(string commands)
    {
        return Play.Run(new Dictionary<string, string> { { "Menu", Menu } }, "Menu", commands);
    }

    [Fact]
    public void TimeTrialPrefsFollowTheToggleAndTheField()
    {
        var output = Run(@"
set Menu/TimeTrial Toggle.isOn true
set Menu/Time InputField.text 90
frame
set Menu/Time InputField.text abc
frame
prefs
set Menu/TimeTrial Toggle.isOn false
frame
prefs
show Menu/Time");
        // A numeric field sets ObjectiveTime to 90, and a later non-numeric entry leaves it at 90.
        // While the toggle is on, istime is 0.
        Assert.Contains("ObjectiveTime = 90\nistime = 0\n", output);
        // Turning the toggle off sets istime to 1 and hides the time field.
        Assert.Contains("ObjectiveTime = 90\nistime = 1\nMenu/Time inactive", output);
    }

    [Fact]
    public void PlayLoadsLevelSelectAndExitAsksFirst()
    {
        var output = Run(@"
click Menu/Play
frame
load Menu
click Menu/Exit
show Menu/ExitPopup
click Menu/ExitPopup/No
wait 0.9
show Menu/ExitPopup
wait 0.1
show Menu/ExitPopup
click Menu/Exit
click Menu/ExitPopup/Yes
show Menu");
        Assert.Contains("scene levelselecion", output);
        // No closes the popup only after a delay: it is still active at 0.9 s and inactive at 1 s.
        Assert.Equal(new[] { "active", "active", "inactive" },
            output.Split('\n').Where(line => line.StartsWith("Menu/ExitPopup ")).Select(line => line.Split(' ')[1]));
        // Yes quits, and the trailing show Menu prints nothing after quit.
        Assert.EndsWith("quit\n", output);
    }
}
