/*
 * Level behaviours are tested by building a scene from script text, driving it with host commands
 * (frame, wait, enter, stay, click, call, set) and checking what `show` printed. Objects that the
 * scripts use without creating, such as Player, HUD, Level and Popups, must come from
 * LevelScene.Run. The local Run instead feeds a bare scene through Play.Run. Shows gathers the
 * printed values per path, in output order, and compares them with the expected string.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TriggerLevelTests
{
    // Runs scene S from timeScale.
    static string Run(string scene, string commands, float timeScale = 1)
    {
        // The setup lambda runs after the host is built but before scene S loads, so whatever the
        // scene does on load already sees the chosen Time.timeScale.
        return Play.Run(new Dictionary<string, string> { { "S", scene } }, "S", commands, () => Time.timeScale = timeScale);
    }

    // expected: "PATH values; ...", what `show` printed for each PATH.
    static void Shows(string expected, string o)
    {
        // Each expected entry keeps only its first word plus a space as a prefix. Every output
        // line starting with that prefix contributes one value: the text after its first " = " if
        // it has one, otherwise its second word. For example, two lines "Cop active" and "Cop
        // inactive" rebuild "Cop active inactive".
        Assert.Equal(expected, string.Join("; ", expected.Split("; ").Select(e => e.Split(' ')[0] + " ").Select(p => p +
            string.Join(" ", o.Split('\n').Where(l => l.StartsWith(p)).Select(l => l.Contains(" = ") ? l.Split(" = ")[1] : l.Split(' ')[1])))));
    }

    [Fact]
    public void TriggersAndButtonsWinOrFail()
    {
        // Each `set HUD Canvas.enabled true` turns the HUD back on, so the next `show` tells
        // whether the step in between hid it again. The four HUD values are read in that order.
        var o = LevelScene.Run(@"
new Ped
add Ped Animator
new Nana tag=banana
add Nana Collider
new B tag=b
add B Collider
new Box tag=boxx
add Box Collider
new Boy
new Walk
new Slip inactive
new Laugh inactive
new Cop inactive
new Siren inactive
new Music
new Sit
new Run inactive
new Moral inactive
new Good inactive
new Ask inactive
add Ask Button
new Tip inactive
new Win inactive
add Win levelcomp
new T
add T ballcol
add T ballroll
add T ballmove
add T followeroff
add T pedofilesidentify
add T setoff
add T slip
set T ballcol.ped Ped
set T ballroll.ped Player
set T ballroll.laugh Laugh
set T ballmove.myplayer Player
set T followeroff.policebtn Cop
set T followeroff.policesoundobj Siren
set T followeroff.gameplaymusic Music
set T followeroff.pedosit Sit
set T followeroff.pedorun Run
set T followeroff.myplayer Player
set T followeroff.moral Moral
set T pedofilesidentify.btn Ask
set T pedofilesidentify.Tip Tip
set T pedofilesidentify.canvass T
set T pedofilesidentify.moralimage Good
set T setoff.boy Boy
set T slip.sliperplayer Slip
set T slip.walkingplayer Walk
", @"
frame
click Popups/StartOK
enter T Nana
show Ped Animator.parameters
show Laugh
show Level LevelManager.UseTimer
show HUD Canvas.enabled
set HUD Canvas.enabled true
enter T Player
show Player Animator.parameters
show Cop
show Ask
exit T Player
show Player Animator.parameters
show Cop
call Win GameObject.SetActive true
frame
show HUD Canvas.enabled
call T pedofilesidentify.wrongbtn
show Car Rigidbody.drag
set HUD Canvas.enabled true
call T pedofilesidentify.rightbtn
show Good
show HUD Canvas.enabled
call T pedofilesidentify.Tipp
wait 9.9
show Tip
wait 0.2
show Tip
set HUD Canvas.enabled true
call T followeroff.policesound
show Siren
wait 2.9
show Run
wait 0.2
show Run
wait 3
show Player Animator.states
wait 3
show Moral
show HUD Canvas.enabled
enter T B
show Boy
show Walk
show Slip
enter T Box
show T");
        // Values for a path follow the order of its shows. Player's three values are the
        // parameters after entering T, the parameters after exiting, and then the states after
        // three more seconds.
        Shows("Ped bana=true; Laugh active; Player bana=true|pushball=true bana=true|pushball=false 0=SkiDanceLoop; Level false; " +
            "Cop active inactive; Ask active; Car 10; Good active; Tip active inactive; Siren active; Run inactive active; Moral active; " +
            "HUD false false false false; Boy inactive; Walk inactive; Slip active; T inactive", o);
    }

    [Fact]
    public void BananaFallWinsOnceTheCageEveryFrame()
    {
        // The second banana entry is what "wins once" checks: the HUD stays enabled. Ped is then
        // moved next to Cube at 5,0,0 before a frame, for the every-frame cage check.
        var o = LevelScene.Run(@"
new Nana tag=banana
add Nana Collider
new Ped tag=ped
add Ped Collider
new Cube
set Cube Transform.position 5,0,0
new Ok inactive
new Ev inactive
new Laugh inactive
new Moral inactive
new Music
new Cage inactive
new Fall
add Fall bannafall
set Fall bannafall.myPlayer Player
set Fall bannafall.evcam Ev
set Fall bannafall.sucesssound Ok
new C
add C cageon
set C cageon.cubep Cube
set C cageon.pedop Ped
set C cageon.mplayer Player
set C cageon.eventcam EventCamera
set C cageon.laugh Laugh
set C cageon.moral Moral
set C cageon.gameplaymusic Music
set C cageon.cage Cage
", @"
frame
click Popups/StartOK
enter Fall Nana
show Player Animator.parameters
show Ev
show Ok
show HUD Canvas.enabled
set HUD Canvas.enabled true
enter Fall Nana
show HUD Canvas.enabled
stay C Ped
show EventCamera
show HUD Canvas.enabled
enter C Player
show Car Rigidbody.drag
call C cageon.cageoon
show Cage
set Ped Transform.position 5,0,0.5
frame
show Moral
set HUD Canvas.enabled true
frame
show HUD Canvas.enabled");
        // HUD values are hidden by the first banana, left on by the second, hidden by staying in
        // C, and hidden again on the frame after being re-enabled.
        Shows("Player bana=true; Ev active; EventCamera active; Ok active; HUD false true false false; Car 10; Cage active; Moral active", o);
    }

    [Fact]
    public void HelpersHideControlsAndPopups()
    {
        var o = LevelScene.Run(@"
new Off
add Off offcontroll
new Ctl inactive
add Ctl controloff
new Ex
add Ex exit
new Pop
add Pop ControlObjectives
new Pop/Icon
add Pop/Icon Image
new Pop/Label
add Pop/Label Text
set HUD/Objectives Dropdown.itemText Pop/Label
set Pop ControlObjectives.ObjectiveList HUD/Objectives
set Pop ControlObjectives.sp star
", @"
frame
show HUD/Pause
show Pop/Icon Image.sprite
wait 5.1
click Popups/StartOK
frame
show HUD/Controls Canvas.enabled
call Level GameManager.onHideObjective
frame
show HUD/Objectives Dropdown.shown
call Pop ControlObjectives.closeObjectivePopUp
show Pop
call Ex exit.exitt
show Ex
call Ctl GameObject.SetActive true
frame
set HUD/Controls Canvas.enabled true
frame
show HUD/Controls Canvas.enabled");
        // HUD/Controls is true after StartOK. It is false once Ctl is active and a frame runs,
        // even though it was re-enabled just before.
        Shows("HUD/Pause inactive; Pop/Icon star; HUD/Objectives true; Pop inactive; Ex inactive; HUD/Controls true false", o);
        // Starting from timeScale 0 makes the next assertion show that exit1.exitt sets it back to
        // 1.
        Run("new X\nadd X exit1", "call X exit1.exitt", 0);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MessageHidesAndTypewriterRestarts()
    {
        // The typewriter shows "a" at once and "ab" after 0.125 s. Re-enabling with new text
        // restarts from "x". A quick off/on cycle followed by 0.3 s reaches the full "xyz".
        var o = LevelScene.Run("new W\nadd W Text\nset W Text.text abc\nadd W typewriter", @"
show W Text.text
wait 0.125
show W Text.text
call W GameObject.SetActive false
set W Text.text xyz
call W GameObject.SetActive true
show W Text.text
wait 0.2
show W Text.text
call W GameObject.SetActive false
call W GameObject.SetActive true
wait 0.3
show W Text.text
call Level HUD_PopupManager.ShowMessage Hi 1
wait 0.9
show HUD/Message
show HUD/Message Text.text
wait 0.2
show HUD/Message
call Level HUD_PopupManager.ShowMessage Yo
show HUD/Message
show HUD/Message Text.text");
        // ShowMessage with a duration of 1 keeps HUD/Message active at 0.9 s and inactive by 1.1
        // s. Without a duration, the text becomes Yo while the object stays inactive.
        Shows("W a ab x xy xyz; HUD/Message active Hi inactive inactive Yo", o);
    }

    /// <summary>
    /// R's quaternion is 290° about Y, which is 100 degrees per second for 2.9 s: (0, sin 145°, 0,
    /// cos 145°). U has turned 140° about −Z.
    /// </summary>
    [Fact]
    public void EffectsRunInTime()
    {
        // The waits put the shows at 2.9, 3.1, 9.9, 10.1, 17.9, 18.1, 18.2 and 21.1 s. The goggle
        // button is interactable at 2.9 s, not at 3.1 or 17.9 s, again at 18.1 s, and not right
        // after the click.
        var o = Run(@"
new Cam
new Fx inactive
add Fx cameraefectlvl1
set Fx cameraefectlvl1.cam Cam
new Dust inactive
new G
add G Button
add G gogles
set G gogles.goglebtn G
set G gogles.myparticle Dust
set G gogles.canv G
on G G gogles.gogle
new L
add L Light
add L Flickering_Light
set L Flickering_Light.flickerLight L
new R
add R rotate
set R rotate.speed 100
new U
add U RectTransform
add U revolveingg
new E
set E Transform.position -12,-20,8
new Up
add E elevator
set E elevator.uppos Up
prefab Print
new F
add F footstepsinitiate
set F footstepsinitiate.footprint Print
set F footstepsinitiate.feetposition F
set F footstepsinitiate.feetrot F
new Sky
add Sky changeskybox
set Sky changeskybox.secondskybox night
add Sky DanceFloor_ChangeSpeed
set Sky DanceFloor_ChangeSpeed.animSpeedValue 1.5", @"seed 3
wait 2.9
show G Button.interactable
show L Light.intensity
show R Transform.rotation
show U RectTransform.rotation
show E Transform.position
wait 0.2
show G Button.interactable
wait 6.8
show Print(Clone)
wait 0.2
show Print(Clone) Transform.position
set F Transform.position 4,5,6
wait 7.8
show G Button.interactable
wait 0.2
show G Button.interactable
click G
show Dust
show CameraPlay.Drunk
wait 0.1
show G Button.interactable
wait 2.9
show Dust
show CameraPlay.Drunk
show Print(Clone) Transform.position
show E Transform.position
call Fx GameObject.SetActive true
frame
show Cam
show CameraPlay.Drunk
show RenderSettings.skybox
show DanceFloor_ChangeSpeed.animSpeed");
        // L: 3 x the mean of the last 40 of 174 draws after seed 3.
        Shows("G true false false true false; L 1.6562036; R (0.00000, 0.57358, 0.00000, -0.81916); " +
            "U (0.00000, 0.00000, -0.93969, 0.34202); E (-12.00, -14.20, 8.00) (-12.00, -12.28, 8.00); " +
            "Print(Clone) (0.00, 0.00, 0.00) (4.00, 5.00, 6.00); Dust active inactive; CameraPlay.Drunk true false true; Cam inactive; RenderSettings.skybox night; DanceFloor_ChangeSpeed.animSpeed 1.5", o);
        // At 9.9 s no footprint clone exists yet, so that show printed this message. Shows ignores
        // it because the line does not start with "Print(Clone) ".
        Assert.Contains("no object Print(Clone)", o);
    }
}
