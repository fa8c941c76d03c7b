using System.Linq;
using Xunit;

public class LevelRunTests
{
    static string Line(string output, string start)
    {
        return output.Split('\n').Last(line => line.StartsWith(start));
    }

    [Fact]
    public void LevelBriefsPlaysTheObjectivesAndWins()
    {
        var output = LevelScene.Run("", @"
frame
show HUD/Objectives Dropdown.options
show HUD/Objectives Dropdown.value
show Level LevelManager.ObjectiveName
show Level/Voice AudioSource.clip
show HUD/Timer/Time Text.text
wait 1.1
show Popups/LD
wait 4
show Popups/LD
show Popups/LD/Text Text.text
show Popups/StartOK
click Popups/StartOK
frame 30
show HUD/Timer/Time Text.text
show HUD/Controls Canvas.enabled
call Level LevelManager.TaskCompleted a
show HUD/Objectives Dropdown.value
show Level AudioSource.clip
show Level LevelManager.ObjectiveName
call Level LevelManager.TaskCompleted b
show EventCamera
show Level AudioSource.clip
show HUD Canvas.enabled
wait 1.9
show Popups/LevelUp
wait 0.2
show Popups/LevelUp
prefs
show Stars/3");
        Assert.Contains("HUD/Objectives Dropdown.options = Go to a|Go to b\nHUD/Objectives Dropdown.value = 0\nLevel LevelManager.ObjectiveName = a\nLevel/Voice AudioSource.clip = voiceA\nHUD/Timer/Time Text.text = 2 : 5\n", output);
        Assert.Contains("Popups/LD active", output);
        Assert.Contains("Popups/LD inactive tag=Untagged Transform\nPopups/LD/Text Text.text = Reach the park\nPopups/StartOK active", output);
        Assert.Contains("HUD/Timer/Time Text.text =  02 : 04\nHUD/Controls Canvas.enabled = true\n", output);
        Assert.Contains("HUD/Objectives Dropdown.value = 1\nLevel AudioSource.clip = task\nLevel LevelManager.ObjectiveName = b\n", output);
        Assert.Contains("EventCamera active tag=Untagged Transform EventCamera\nLevel AudioSource.clip = win\nHUD Canvas.enabled = false\n", output);
        Assert.Contains("Popups/LevelUp inactive tag=Untagged Transform\nPopups/LevelUp active", output);
        Assert.Contains("MoneyAmount = 100\nObjectiveTime = 125\nkey = 1\nopenlevel = 2\n", output);
        Assert.Equal("Stars/3 inactive tag=Untagged Transform", Line(output, "Stars/3"));
    }
}
