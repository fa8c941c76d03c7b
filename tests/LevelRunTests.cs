/*
 * Checks the level flow with LevelScene.Run on the default level, whose two objectives are a and b
 * and whose objective time is 125 s. The facts cover the briefing, the start cutscene and skip,
 * pause and resume, the win, a fail by timeout or by a rival, star counts and resuming after a
 * fail. Assertions look for exact printed fragments, so both the object line (name, active or
 * inactive, tag=, components) and the member line (path, member, equals sign, value) formats
 * matter.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelRunTests
{
    static string Line(string output, string start)
    {
        // Enumerable.Last throws InvalidOperationException when no line starts with start.
        return output.Split('\n').Last(line => line.StartsWith(start));
    }

    /// <summary>
    /// Before play the timer shows 125 s unpadded as 2 : 5; after StartOK and 30 frames it reads 02
    /// : 04 with a leading space. The briefing is up at 1.1 s and gives way to StartOK by 5.1 s.
    /// Completing a moves the dropdown to 1 and plays task; completing b shows EventCamera, plays
    /// win and hides the HUD, and LevelUp appears between 1.9 and 2.1 s later.
    /// </summary>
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
        // Only the last Stars/3 line is checked.
        Assert.Equal("Stars/3 inactive tag=Untagged Transform", Line(output, "Stars/3"));
    }

    /// <summary>
    /// PlayerCamera returns between 4.4 and 4.5 s, as the cutscene camera and skip go away, and the
    /// briefing is up 1.1 s later.
    /// </summary>
    [Fact]
    public void CutsceneShowsItsCameraThenTheBriefingAndSkipEndsItAtOnce()
    {
        const string cutscene = @"
set Level LevelManager.UseLevelStartCutscene true
set CutsceneCamera LevelStartCutscene.IsSkipAble true
set CutsceneCamera LevelStartCutscene.Speed 10
set CutsceneCamera Transform.position 0,0,-10
set EventCamera Transform.position 0,0,-10
set EventCamera EventCamera.RotateSpeed 90
";
        var output = LevelScene.Run(cutscene, @"
frame
show CutsceneCamera
show PlayerCamera
show Popups/Skip
show Popups/StartOK
show HUD Canvas.enabled
wait 1
show CutsceneCamera Transform.position
wait 3.4
show PlayerCamera
wait 0.1
show PlayerCamera
show CutsceneCamera
show Popups/Skip
wait 1.1
show Popups/LD
call EventCamera GameObject.SetActive true
frame
show EventCamera Transform.position");
        // Member lines name Transform.position, with no space or line end after Transform, so only
        // object lines match, in show order.
        Assert.Equal(new[] { "active", "inactive", "active", "inactive", "inactive", "active", "inactive", "inactive", "active" },
            output.Split('\n').Where(line => line.EndsWith("Transform") || line.Contains(" Transform ")).Select(line => line.Split(' ')[1]));
        Assert.Contains("HUD Canvas.enabled = false", output);
        Assert.Contains("CutsceneCamera Transform.position = (0.00, 0.00, -3.59)", output);
        Assert.Contains("EventCamera Transform.position = (-10.00, 0.00, 0.00)", output);

        // Clicking skip on the first frame swaps the cameras at once, and the briefing still
        // follows.
        output = LevelScene.Run(cutscene, @"
frame
click Popups/Skip
show CutsceneCamera
show PlayerCamera
wait 1.1
show Popups/LD");
        Assert.Contains("CutsceneCamera inactive tag=Untagged Transform LevelStartCutscene\nPlayerCamera active", output);
        Assert.Contains("Popups/LD active", output);
    }

    /// <summary>
    /// Pausing raises the car's drag to 10 and stops the timer, and OnResume undoes both. After key
    /// Alpha1 the saved prefs match those after a win.
    /// </summary>
    [Fact]
    public void PauseResumeAndTheEndOfLevelButtonsAndKeys()
    {
        var output = LevelScene.Run("", @"
wait 5.1
click Popups/StartOK
click HUD/Pause
show Car Rigidbody.drag
show Popups/Pause
show Level LevelManager.UseTimer
call Level GameManager.OnResume
show Car Rigidbody.drag
show HUD Canvas.enabled
show Level LevelManager.UseTimer
call Level GameManager.onRateUs
key Alpha1
prefs");
        Assert.Contains("Car Rigidbody.drag = 10\nPopups/Pause active tag=Untagged Transform\nLevel LevelManager.UseTimer = false\n", output);
        Assert.Contains("Car Rigidbody.drag = 0\nHUD Canvas.enabled = true\nLevel LevelManager.UseTimer = true\n", output);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.drivinggame", output);
        Assert.Contains("MoneyAmount = 100\nObjectiveTime = 125\nkey = 1\nopenlevel = 2\n", output);

        // After key Alpha0 the fail popup shows within 2 s; the run prints exactly three "scene
        // Level" lines and ends with onHome loading Menu.
        output = LevelScene.Run("new Reset\nadd Reset RCC_ResetScene\n", @"
key Alpha0
wait 2
show Popups/LevelFail
key R
frame
call Level GameManager.onReload
frame
call Level GameManager.onHome
frame");
        Assert.Contains("Popups/LevelFail active", output);
        Assert.Equal(3, output.Split('\n').Count(line => line == "scene Level"));
        Assert.EndsWith("scene Menu\n", output);
    }

    /// <summary>
    /// Completing b while a is current changes neither the count nor the objective.
    /// </summary>
    [Fact]
    public void OnlyTheCurrentObjectiveCounts()
    {
        var output = LevelScene.Run("", @"
frame
call Level LevelManager.TaskCompleted b
show Level LevelManager.ObjectiveCompleted
show Level LevelManager.ObjectiveName");
        Assert.Contains("Level LevelManager.ObjectiveCompleted = 0\nLevel LevelManager.ObjectiveName = a\n", output);
    }

    /// <summary>
    /// With ObjectiveTime 1, the time runs out just after StartOK: by 2 s the drag is 10 and the
    /// clip is click, not lose, and the fail popup shows by 4 s. A rival at the finish plays lose.
    /// </summary>
    [Fact]
    public void TimeoutAndFailedBothFailButOnlyFailedPlaysLose()
    {
        var output = LevelScene.Run("", @"
wait 5.1
click Popups/StartOK
wait 2
show Popups/LevelFail
show Car Rigidbody.drag
show Level AudioSource.clip
wait 2
show Popups/LevelFail", () => PlayerPrefs.SetFloat("ObjectiveTime", 1));
        Assert.Contains("Popups/LevelFail inactive tag=Untagged Transform\nCar Rigidbody.drag = 10\nLevel AudioSource.clip = click\n", output);
        Assert.Contains("Popups/LevelFail active", output);

        output = LevelScene.Run("new Finish\nadd Finish RaceDestination\nnew Rival tag=Rival\nadd Rival Collider\n", @"
frame
enter Finish Rival
show Level AudioSource.clip
wait 2
show Popups/LevelFail");
        Assert.Contains("Level AudioSource.clip = lose", output);
        Assert.Contains("Popups/LevelFail active", output);
    }

    /// <summary>
    /// onSuccess runs on the first frame, so the time left is near the ObjectiveTime set: 4 gives
    /// one star, 8 two and 30 three.
    /// </summary>
    [Fact]
    public void StarsFollowTheTimeLeft()
    {
        foreach (var stars in new[] { new[] { "4", "active", "inactive", "inactive" }, new[] { "8", "active", "active", "inactive" }, new[] { "30", "active", "active", "active" } })
        {
            var output = LevelScene.Run("", @"
frame
call Level GameManager.onSuccess
wait 2
show Stars/1
show Stars/2
show Stars/3", () => PlayerPrefs.SetFloat("ObjectiveTime", float.Parse(stars[0])));
            Assert.Equal(stars.Skip(1), output.Split('\n').Where(line => line.StartsWith("Stars/")).Select(line => line.Split(' ')[1]));
        }
    }

    /// <summary>
    /// After a is done and b has run 1 s, Failed and then ResumeCheckPoint bring back b with its
    /// full 125 s, shown as 2 : 5, hide the fail popup and restart the timer.
    /// </summary>
    [Fact]
    public void ResumeRestartsTheFailedObjectiveWithItsFullTime()
    {
        var output = LevelScene.Run("", @"
wait 5.1
click Popups/StartOK
call Level LevelManager.TaskCompleted a
wait 1
call Level LevelManager.Failed
wait 2
call Level LevelManager.ResumeCheckPoint
show Level LevelManager.ObjectiveName
show HUD/Timer/Time Text.text
show Popups/LevelFail
show Level LevelManager.UseTimer");
        Assert.Contains("Level LevelManager.ObjectiveName = b\nHUD/Timer/Time Text.text = 2 : 5\nPopups/LevelFail inactive tag=Untagged Transform\nLevel LevelManager.UseTimer = true\n", output);
    }
}
