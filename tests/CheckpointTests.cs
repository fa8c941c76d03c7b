/*
 * Drives level scenes through LevelScene.Run, which takes a setup script and an action script, and
 * asserts on the lines the run prints: show lines for objects and members, error lines and log
 * lines. Route and Set build setup lines for a chain of CheckPointSystem steps. Trace pulls one
 * object's or member's show results out of the output in order and joins them with a bar, so one
 * Assert.Equal checks how a value changes over the run. The facts cover each checkpoint trigger
 * and step kind, then the Transponder, the garage and main doors, the steering choices and a few
 * single-purpose components.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CheckpointTests
{
    // What each `show PATH` (active|inactive) or `show PATH MEMBER =` (the value) printed.
    static string Trace(string output, string show)
    {
        // A line counts when it starts with the show text and a space, and its having a tag= part
        // differs from the show text ending in an equals sign: object lines carry the tag, member
        // lines do not. So for R/2 the line "R/2 active tag=Untagged Transform" gives active,
        // while "R/2 Transform.position = ..." is skipped; for "Player Transform.position =" a
        // value line gives its vector. Child lines such as R/2/x never match, because the prefix
        // needs the space.
        return string.Join("|", output.Split('\n').Where(l => l.StartsWith(show + " ") && l.Contains(" tag=") != show.EndsWith("="))
            .Select(l => l.Substring(show.Length + 1).Split(" tag=")[0]));
    }

    // Scene lines setting CheckPointSystem members ("name value") of the step at path.
    static string Set(string path, params string[] members)
    {
        // Each member gives one line, so Set("R/1", "AutoAction true") yields "set R/1
        // CheckPointSystem.AutoAction true"; the facts append these after Route so that they
        // replace its AutoAction true.
        return string.Concat(members.Select(m => $"set {path} CheckPointSystem.{m}\n"));
    }

    // Route R: steps R/1..R/count with an AutoAction CheckPointSystem; only R/1 active.
    static string Route(int count)
    {
        // For Route(2) this gives new R, then for each i the step R/i (inactive when i is above
        // 1), its CheckPointSystem and AutoAction true, so a step acts on entry without the
        // HUD/Action button, as the first fact shows.
        return "new R\n" + string.Concat(Enumerable.Range(1, count).Select(i =>
            $"new R/{i}{(i > 1 ? " inactive" : "")}\nadd R/{i} CheckPointSystem\n" + Set("R/" + i, "AutoAction true")));
    }

    /// <summary>
    /// R/1 sits at (10, 20, 30), turned 90 degrees about y, with both snap flags on, and the player
    /// starts at (1, 2, 3). The expected (10.00, 2.00, 30.00) shows that the snap takes x and z
    /// from the step but keeps the player's height. (0, 0.70711, 0, 0.70711) is the quaternion of
    /// that 90 degree turn, each nonzero part being sin 45 or cos 45.
    /// </summary>
    [Fact]
    public void AutoStepSnapsThePlayerAndHandsOnToTheNext()
    {
        var output = LevelScene.Run(Route(2) + Set("R/1", "PostionToCheckpoint true", "RotationToCheckpoint true") + @"
set Player Transform.position 1,2,3
set R/1 Transform.position 10,20,30
set R/1 Transform.rotation 0,90,0", @"
frame
enter R/1 Player
show R/2
wait 0.2
show R/2
show Player Transform.position
show Player Transform.rotation
show R/1
show HUD/Action");
        Assert.Contains("In Trigger Enter with right playerPlayer\n", output);
        // R/2 is still inactive right after the enter and active 0.2 s later, and by then R/1 is
        // destroyed, as its error line shows.
        Assert.Equal("inactive|active", Trace(output, "R/2"));
        Assert.Equal("(10.00, 2.00, 30.00)", Trace(output, "Player Transform.position ="));
        Assert.Equal("(0.00000, 0.70711, 0.00000, 0.70711)", Trace(output, "Player Transform.rotation ="));
        Assert.Contains("error: no object R/1\n", output);
        // With AutoAction on, the action button is not left showing.
        Assert.Equal("inactive", Trace(output, "HUD/Action"));
    }

    /// <summary>
    /// R/1 keeps its default collider kind, which a Car does not meet, and V/1 wants the Vehicle
    /// under a Stay trigger, which the Player does not meet. Each wrong entry only sets the HUD
    /// message, and the next steps R/2 and V/2 stay inactive.
    /// </summary>
    [Fact]
    public void WrongKindOfColliderOnlyShowsTheMessage()
    {
        var output = LevelScene.Run(Route(2) + @"
new V
new V/1
add V/1 CheckPointSystem
new V/2 inactive
" + Set("V/1", "trigger Vehicle", "triggerType Stay"), @"
frame
enter R/1 Car
show HUD/Message Text.text
stay V/1 Player
show HUD/Message Text.text
show HUD/Message
wait 2
show HUD/Message
show R/2
show V/2");
        Assert.Equal("you need to be out of your vehicle|you need to be in the vehicle", Trace(output, "HUD/Message Text.text ="));
        // The message is active after the second wrong entry and hidden 2 s later.
        Assert.Equal("active|inactive", Trace(output, "HUD/Message"));
        Assert.Equal("inactive|inactive", Trace(output, "R/2") + "|" + Trace(output, "V/2"));
    }

    /// <summary>
    /// The wait of 5 s and the StartOK click start play after the briefing, which LevelRunTests
    /// shows ending near 5 s. R/1 is a button step, R/2 acts on exit and R/3 on stay.
    /// </summary>
    [Fact]
    public void ButtonWaitsForTheClickStayWaitsExitActsOnLeaving()
    {
        var output = LevelScene.Run(Route(4) + Set("R/1", "AutoAction false") + Set("R/2", "triggerType Exit") + Set("R/3", "triggerType Stay"), @"
wait 5
click Popups/StartOK
enter R/1 Player
show HUD/Action
show HUD/Controls Canvas.enabled
exit R/1 Player
show HUD/Action
show HUD/Controls Canvas.enabled
enter R/1 Player
show R/2
click HUD/Action
show HUD/Action
show R/2
frame
enter R/2 Player
show R/3
exit R/2 Player
show R/3
frame
stay R/3 Player
exit R/3 Player
show R/4");
        // Entering R/1 shows the button and hides the touch controls, and leaving reverses both.
        // After the second entry, R/2 is inactive until the click and active after it, with the
        // button hidden again.
        Assert.Equal("active|inactive|inactive", Trace(output, "HUD/Action"));
        Assert.Equal("false|true", Trace(output, "HUD/Controls Canvas.enabled ="));
        Assert.Equal("inactive|active", Trace(output, "R/2"));
        // Entering the exit-type R/2 leaves R/3 inactive; only the exit activates it.
        Assert.Equal("inactive|active", Trace(output, "R/3"));
        // A single stay followed by an exit does not make the Stay step R/3 activate R/4.
        Assert.Equal("inactive", Trace(output, "R/4"));
    }

    /// <summary>
    /// R/1 is a CallAFunction task driven by the HUD/Action button, entered twice with an exit
    /// between. R/2 is the last step. After R/1 runs and is destroyed, the click at R/2 must raise
    /// no exception and no message about a coroutine on an inactive object.
    /// </summary>
    [Fact]
    public void DestroyedStepLeavesNoListenerAndTheLastStepStays()
    {
        var output = LevelScene.Run(Route(2) + "new R/1/x\n" + Set("R/1", "AutoAction false", "checkPointType ObjectiveTask", "objectiveTaskType CallAFunction")
            + Set("R/2", "AutoAction false"), @"
wait 5.1
click Popups/StartOK
enter R/1 Player
exit R/1 Player
enter R/1 Player
click HUD/Action
frame
enter R/2 Player
click HUD/Action
frame
show R/2
show HUD/Action");
        Assert.DoesNotContain("Coroutine couldn't", output);
        Assert.DoesNotContain("exception:", output);
        // Assert.Single with a value counts the lines equal to it, so exactly one line must read
        // "its function": R/1's function runs once, although the button was shown on two entries
        // and clicked again at R/2.
        Assert.Single(output.Split('\n'), "its function");
        // R/2 has no following step, so it stays active and the button is hidden after its click.
        Assert.Equal("active", Trace(output, "R/2"));
        Assert.Equal("inactive", Trace(output, "HUD/Action"));
    }

    /// <summary>
    /// Steps R/1 to R/11 each try one checkPointType or objectiveTaskType. R/12 has no
    /// CheckPointSystem and gives R/11 a next step to activate.
    /// </summary>
    [Fact]
    public void EachCheckPointTypeDoesItsStep()
    {
        var output = LevelScene.Run(@"
new Before
new After inactive
new Cut inactive
new Talk inactive
add Talk Text
new Speaker inactive
new Box inactive
new Bar
prefab Spark
add Spark ParticleSystem
set Spark ParticleSystem.duration 2
" + Route(11) + @"
new R/12 inactive
new R/11/x
new R/1/x
new R/2/x
new R/3/x
new R/4/x
set R/2 Transform.position 5,5,5
set R/3 Transform.position 7,7,7
" + Set("R/1", "checkPointType ObjectiveTask", "ObjectiveName a")
            + Set("R/2", "checkPointType ObjectiveTask", "objectiveTaskType PickORPlace", "PostionToCheckpoint true", "ActionAnimationName Pick", "ActionDelay 1", "AfterActionObject After", "BeforeActionObject Before", "ActionParticle Spark", "ObjectiveCompletionDelay 2")
            + Set("R/3", "checkPointType ObjectiveTask", "objectiveTaskType OnlyAnimation", "ActionAnimationName Wave", "ObjectiveCompletionDelay 1")
            + Set("R/4", "checkPointType ObjectiveTask", "objectiveTaskType CallAFunction")
            + Set("R/5", "checkPointType Cutscene", "ingamecutscene Cut", "waittime 2")
            + Set("R/6", "checkPointType Dialogue", "dialougeposimage Box", "Tasskbarr Bar", "diolugeopos Talk", "dilogues[0].dialoguestrng Hi", "dilogues[0].dialoguetime 1", "dilogues[0].Speaker Speaker")
            + Set("R/7", "checkPointType SetActive", "Objects[0].gameObject Cut", "Objects[0].state true")
            + Set("R/8", "checkPointType animation", "paraname sit", "val true", "animationname Sit", "layerno 2", "timeafteranim 1")
            + Set("R/9", "checkPointType fader")
            + Set("R/10", "checkPointType waiting", "waittimeval 0.5")
            + Set("R/11", "checkPointType ObjectiveTask", "objectiveTaskType PickORPlace", "ActionParticle Spark"), @"
wait 5
enter R/1 Player
frame
show Level LevelManager.ObjectiveName
enter R/2 Player
frame
show R/2/x
show Player Transform.position
wait 1.4
show After
show Before
show Spark(Clone)
show Player Animator.states
show R/3
wait 0.6
show R/3
wait 2
show Spark(Clone)
enter R/3 Player
show Player Transform.position
show Player Animator.states
wait 1
frame
enter R/4 Player
show HUD/Controls Canvas.enabled
frame
enter R/5 Player
show Cut
show PlayerCamera
wait 2
show Cut
show PlayerCamera
frame
enter R/6 Player
show Talk Text.text
show Speaker
show Bar
wait 1
show Speaker
show Bar
show Level LevelManager.UseTimer
frame
enter R/7 Player
frame
show Cut
enter R/8 Player
frame
show Player Animator.parameters
show Player Animator.states
wait 1
frame
enter R/9 Player
wait 0.5
show Fader(Clone) Fader.alpha
show HUD/Controls/Stick Joystick.domove
wait 0.5
show Fader(Clone) Fader.alpha
show HUD/Controls/Stick Joystick.domove
frame
enter R/10 Player
show R/11
wait 0.5
show R/11
frame
enter R/11 Player
frame
show Spark(Clone)");
        // Completing task a at R/1 moves the current objective on to b, the second of the level's
        // default objectives.
        Assert.Contains("Level LevelManager.ObjectiveName = b\n", output);
        Assert.Contains("error: no object R/2/x\n", output);
        // R/2 (PickORPlace) and R/3 (OnlyAnimation) each put the player on their step, although
        // only R/2 sets PostionToCheckpoint.
        Assert.Equal("(5.00, 5.00, 5.00)|(7.00, 7.00, 7.00)", Trace(output, "Player Transform.position ="));
        // By 1.4 s, past ActionDelay 1, the after object has replaced the before object and a
        // Spark clone exists.
        Assert.Equal("active|inactive", Trace(output, "After") + "|" + Trace(output, "Before"));
        Assert.Equal("active|active", Trace(output, "Spark(Clone)"));
        // Two of the three Spark(Clone) shows find it active and one finds no such object.
        Assert.Contains("error: no object Spark(Clone)\n", output);
        // R/3 is still inactive 1.4 s into R/2 and active at 2 s, matching
        // ObjectiveCompletionDelay 2.
        Assert.Equal("inactive|active", Trace(output, "R/3"));
        // Each show prints layer=state pairs joined by a bar: Pick and then Wave play on layer 5,
        // and the last show, after R/8, lists Wave on layer 5 beside Sit on layer 2, the layerno
        // R/8 sets.
        Assert.Equal("5=Pick|5=Wave|5=Wave|2=Sit", Trace(output, "Player Animator.states ="));
        Assert.Equal("false", Trace(output, "HUD/Controls Canvas.enabled ="));
        // Cut is shown and PlayerCamera hidden for waittime 2, then they swap back; the third Cut
        // value is the SetActive step R/7 turning Cut on.
        Assert.Equal("active|inactive|active", Trace(output, "Cut"));
        Assert.Equal("inactive|active", Trace(output, "PlayerCamera"));
        Assert.Equal("Hi", Trace(output, "Talk Text.text ="));
        // The speaker shows for the line's dialoguetime of 1 s, after which the task bar comes
        // back and the timer runs.
        Assert.Equal("active|inactive", Trace(output, "Speaker"));
        Assert.Equal("inactive|active", Trace(output, "Bar"));
        Assert.Equal("true", Trace(output, "Level LevelManager.UseTimer ="));
        Assert.Equal("sit=true", Trace(output, "Player Animator.parameters ="));
        // Half a second into the fader step the alpha is about 0.5 and the joystick still moves;
        // at 1 s the alpha is 1 and movement is off.
        Assert.Equal("0.5000002|1", Trace(output, "Fader(Clone) Fader.alpha ="));
        Assert.Equal("true|false", Trace(output, "HUD/Controls/Stick Joystick.domove ="));
        // A waittimeval of 0.5 holds R/11 back for half a second.
        Assert.Equal("inactive|active", Trace(output, "R/11"));
        Assert.DoesNotContain("exception:", output);
    }

    /// <summary>
    /// Entering T/1 starts a fade. At 0.25 s the alpha is 0.25 and the player has not moved. By 0.5
    /// s the player stands at Far (50, 0, 50) and Old has given way to New, but T/2 only activates
    /// by 1 s.
    /// </summary>
    [Fact]
    public void TransponderMovesThePlayerAndRoutesMoveOn()
    {
        var output = LevelScene.Run(@"
set Level GameObject.tag GameManager
new Old
new New inactive
new Far
set Far Transform.position 50,0,50
new T
new T/1
add T/1 Transponder
set T/1 Transponder.TargetLocation Far
set T/1 Transponder.OldEnv Old
set T/1 Transponder.NewEnv New
new T/2 inactive
add T/2 ObjectiveComplete
set T/2 ObjectiveComplete.ObjectiveName a
new T/3 inactive
add T/3 SimpleCheckpoint
new T/4 inactive", @"
wait 3
enter T/1 Player
wait 0.25
show Fader(Clone) Fader.alpha
show Player Transform.position
wait 0.25
show Player Transform.position
show Old
show New
show T/2
wait 0.5
show T/2
frame
enter T/2 Player
frame
show Level LevelManager.ObjectiveCompleted
show T/3
enter T/3 Player
frame
show T/4
show T/1");
        Assert.Equal("0.25", Trace(output, "Fader(Clone) Fader.alpha ="));
        Assert.Equal("(0.00, 0.00, 0.00)|(50.00, 0.00, 50.00)", Trace(output, "Player Transform.position ="));
        Assert.Equal("inactive|active", Trace(output, "Old") + "|" + Trace(output, "New"));
        Assert.Equal("inactive|active", Trace(output, "T/2"));
        Assert.Equal("active|active", Trace(output, "T/3") + "|" + Trace(output, "T/4"));
        // ObjectiveComplete with name a counts one completed objective and opens T/3.
        // SimpleCheckpoint T/3 then opens T/4, and T/1 is gone by the end.
        Assert.Contains("Level LevelManager.ObjectiveCompleted = 1\n", output);
        Assert.Contains("error: no object T/1\n", output);
        Assert.DoesNotContain("exception:", output);
    }

    /// <summary>
    /// A garage trigger whose GarageDoorController drives the Animator on Garage/Door; both door
    /// facts read that Animator's door parameter.
    /// </summary>
    const string Garage = @"
new Garage
add Garage GarageDoorController
new Garage/Door
add Garage/Door Animator
set Garage GarageDoorController.GarageDoor Garage/Door";

    /// <summary>
    /// HUD/Vehicle is switched off in setup, so its showing after StartOK comes from the onRide
    /// start, which also turns the vehicle canvas on and the foot controls off.
    /// </summary>
    [Fact]
    public void StartInTheVehicleShowsVehicleControlsAndOpensForTheCar()
    {
        var output = LevelScene.Run(Garage + @"
set Level LevelManager.PlayerStartState onRide
call HUD/Vehicle GameObject.SetActive false", @"
wait 5
click Popups/StartOK
show HUD/Vehicle
show HUD/Vehicle Canvas.enabled
show HUD/Controls Canvas.enabled
enter Garage Car/Player
show Garage/Door Animator.parameters
enter Garage Car
show Garage/Door Animator.parameters");
        Assert.Equal("active", Trace(output, "HUD/Vehicle"));
        Assert.Equal("true|false", Trace(output, "HUD/Vehicle Canvas.enabled =") + "|" + Trace(output, "HUD/Controls Canvas.enabled ="));
        // The leading empty value is the show after Car/Player enters; only the Car sets door to
        // 1.
        Assert.Equal("|door=1", Trace(output, "Garage/Door Animator.parameters ="));
    }

    /// <summary>
    /// At the garage, a Car alone leaves the door untouched, the Player on foot sets door 1,
    /// leaving sets 0 and staying sets 1 again. At the main door, MainDoor holds the value 2 while
    /// the player is inside, even after 3.1 s, is still 2 at 2.9 s after the player leaves, and is
    /// 0 at 3 s.
    /// </summary>
    [Fact]
    public void GarageOpensForPlayerOnFootMainDoorClosesLater()
    {
        var output = LevelScene.Run(Garage + @"
new House
add House Animator
new House/Door
add House/Door MainDoor
set House/Door MainDoor.value 2", @"
frame
enter Garage Car
show Garage/Door Animator.parameters
enter Garage Player
exit Garage Car
show Garage/Door Animator.parameters
exit Garage Player
show Garage/Door Animator.parameters
stay Garage Player
show Garage/Door Animator.parameters
enter House/Door Car
enter House/Door Player
exit House/Door Car
wait 3.1
show House Animator.parameters
exit House/Door Player
wait 2.9
show House Animator.parameters
wait 0.1
show House Animator.parameters");
        Assert.Equal("|door=1|door=0|door=1", Trace(output, "Garage/Door Animator.parameters ="));
        Assert.Equal("MainDoor=2|MainDoor=2|MainDoor=0", Trace(output, "House Animator.parameters ="));
    }

    /// <summary>
    /// Play.Run loads scene S alone. The loop runs choices 2, 3 and 1: opening the popup sets
    /// timeScale 0 and a choice sets it back to 1. Choice 2 turns on accelerometer steering, 3 the
    /// steering wheel, and 1 leaves both off.
    /// </summary>
    [Fact]
    public void SteeringChoicesSetTheFlagsAndResume()
    {
        var output = Play.Run(new Dictionary<string, string> { { "S", @"
new S
add S switchcontrols
new S/Button
new S/Popup inactive
set S switchcontrols.btn S/Button
set S switchcontrols.controlpopup S/Popup" } }, "S", string.Concat("231".Select(choice => $@"
call S switchcontrols.controls
show S/Popup
show Time.timeScale
call S switchcontrols.ChangeControl{choice}
show Time.timeScale
show RCC_Settings.instance.useAccelerometerForSteering
show RCC_Settings.instance.useSteeringWheelForSteering")) + "\nshow S/Popup\nshow S/Button");
        Assert.Equal("0|1|0|1|0|1", Trace(output, "Time.timeScale ="));
        Assert.Equal("true|false|false", Trace(output, "RCC_Settings.instance.useAccelerometerForSteering ="));
        Assert.Equal("false|true|false", Trace(output, "RCC_Settings.instance.useSteeringWheelForSteering ="));
        // The popup is active on each of the three opens and inactive after the last choice, while
        // the button stays.
        Assert.Equal("active|active|active|inactive", Trace(output, "S/Popup"));
        Assert.Equal("active", Trace(output, "S/Button"));
    }

    /// <summary>
    /// truckload fails the level for a crate-tagged collider, not for the Player: the fail popup
    /// shows, the popup canvas goes on, the HUD goes off and the car's drag becomes 10.
    /// RaceDestination ignores the Player, but a Rival arriving stops the timer and plays lose.
    /// </summary>
    [Fact]
    public void CrateRivalSitInButtonAndTyre()
    {
        var output = LevelScene.Run(@"
new Crate tag=crate
add Crate Collider
new Rival tag=Rival
add Rival Collider
new Truck
add Truck truckload
set Truck truckload.car Car
new Finish
add Finish RaceDestination
new Shift
add Shift ControlsShift
new Shift/SitIn inactive
add Shift/SitIn Button
set Shift ControlsShift.SitIn Shift/SitIn
new Tyre
add Tyre tyrebrust", @"
wait 5
click Popups/StartOK
enter Truck Player
show Popups/LevelFail
enter Truck Crate
show Popups/LevelFail
show Popups Canvas.enabled
show HUD Canvas.enabled
show Car Rigidbody.drag
enter Finish Player
show Level LevelManager.UseTimer
enter Finish Rival
show Level LevelManager.UseTimer
show Level AudioSource.clip
call Shift ControlsShift.ShowButton
show Shift/SitIn
call Shift ControlsShift.HideButton
show Shift/SitIn
show Tyre Transform.rotation");
        Assert.Equal("inactive|active", Trace(output, "Popups/LevelFail"));
        Assert.Contains("Popups Canvas.enabled = true\nHUD Canvas.enabled = false\nCar Rigidbody.drag = 10\n", output);
        Assert.Contains("\nPlayer\n", output);
        Assert.Equal("true|false", Trace(output, "Level LevelManager.UseTimer ="));
        Assert.Contains("Level AudioSource.clip = lose\n", output);
        Assert.Equal("active|inactive", Trace(output, "Shift/SitIn"));
        Assert.Equal("(-0.04433, 0.99887, -0.01593, 0.00636)", Trace(output, "Tyre Transform.rotation ="));
    }
}
