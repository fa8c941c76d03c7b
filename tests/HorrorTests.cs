/*
 * Runs the horror level's scenes through LevelScene.Run and compares what they print with whole
 * expected blocks. Each turns one format and a list of names into scene lines, and Shown cuts the
 * output down to show results plus any error or exception line. The Horror scene wires the
 * inventory, four doors and the objective props that the first two facts walk through. Guard and
 * Guard11 build a guard with two patrol points and a distant player, and the guard facts then move
 * or turn that player or set PlayerPrefs before the run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HorrorTests
{
    // A scene line per name; a name a:b fills {0} and {1}.
    static string Each(string format, string names)
    {
        // string.Format gets the split name as its argument array, so with "set Level
        // ObjectiveManager.objectives[{0}].ObjectiveName {1}" the name 0:1 gives
        // objectives[0].ObjectiveName 1. Names are split on single spaces; a name without a colon
        // fills only {0}, and a format that uses {1} with such a name throws a FormatException.
        return string.Concat(names.Split(' ').Select(n => string.Format(format, n.Split(':')) + "\n"));
    }

    // What the show lines printed, an object's line cut before its tag, with any error or exception.
    static string Shown(string output)
    {
        // A line is kept if it holds " = " (a member value), "active " (an object line, inactive
        // included) or starts with e, which takes in error: and exception: lines; the tag and
        // components are cut off and trailing spaces dropped. Because the facts compare the whole
        // result, any extra error or exception line fails them.
        return string.Join("\n", output.Split('\n').Where(l => l.Contains(" = ") || l.Contains("active ") || l.StartsWith("e"))
            .Select(l => l.Split(" tag=")[0].TrimEnd()));
    }

    // The inventory on H, a child per field (held items inactive, panel buttons not interactable);
    // four doors with a Door, Bed, Hand button and Sound; the triggers; objectives "1" to "13".
    static readonly string Horror = @"
new H
add H inventory
set H inventory.waittime 2
" + Each("new H/{0}\nset H inventory.{0} H/{0}", "tourchon tourchoff tourch batry maintorch key1 spear spearpickbtn axe axepickbutn firsaidbox firstaidpickbtnn fuse fusepickbtn bloodbowl bloodbowlpikbtn blodbownatdropplace arow batrypickbtn lady bro")
        + Each("new H/{0} inactive\nset H inventory.{0} H/{0}", "grandmother inventrypanel pickkey1btn keyinhand spearinhand axeinhand firstaidinhandd fuseinhand bloodbowlinhand ingamecutscene")
        + Each("new H/{0}\nadd H/{0} Button\nset H/{0} Button.interactable false\nset H inventory.{0} H/{0}", "Key1btn spearpanelbtn axepanelbtn firstaidpanelbtn fusepanelbtn bloodbowlpanelinhand")
        + Each("set Level ObjectiveManager.objectives[{0}].ObjectiveName {1}", "0:1 1:2 2:3 3:4 4:5 5:6 6:7 7:8 8:9 9:10 10:11 11:12 12:13")
        + Each(@"new {0}
add {0} {1}
new {0}/Door
add {0}/Door Animator
add {0}/Door AudioSource
new {0}/Bed
add {0}/Bed Animator
new {0}/Hand inactive
add {0}/Hand Button
on {0}/Hand {0} {1}.actionbtndoor
new {0}/Sound inactive
set {0} {1}.doorToOpen {0}/Door
set {0} {1}.hand {0}/Hand
set {0} {1}.dooropensound {0}/Sound", "LD:lockeddoor ML:morguelockeddoor MD:morduedoor DC:doorclose") + @"
set Level ObjectiveManager.dialoguesSFX[12] v
new H/Mask
add H/Mask Image
set H inventory.Mask H/Mask
new H/radio
add H/radio AudioSource
set H inventory.radio H/radio
new H/blooddropbtn inactive
add H/blooddropbtn Button
on H/blooddropbtn H inventory.bloodbowldrop
set H inventory.blooddropbtn H/blooddropbtn
new KP
add KP keypick
set KP keypick.pickkey1 H/pickkey1btn
new ML/Image
new ML/Bar
new ML/Text
add ML/Text Text
new FG
add FG firstaidgive
new FG/Act inactive
add FG/Act Button
on FG/Act FG firstaidgive.firstaidactionbtnfun
new FG/P
new FP
add FP fuseplce
new FP/Btn inactive
add FP/Btn Button
on FP/Btn FP fuseplce.lightfnn
new FP/Light inactive
new BD
add BD bloodbowldrop
set BD bloodbowldrop.btn H/blooddropbtn
new LM
add LM lastmission
new LM/Btn inactive
add LM/Btn Button
on LM/Btn LM lastmission.lastbtnn
new LM/Bro inactive
set MD morduedoor.morguebed MD/Bed
"
        + Each("set LD lockeddoor.{0} {1}", "keypanelbtn:H/Key1btn key1:H/keyinhand ObjectiveName:2")
        + Each("set ML morguelockeddoor.{0} {1}", "morguebed:ML/Bed spearpanelbutton:H/spearpanelbtn key1:H/spearinhand axe:H/axe grany:H/grandmother grany1:H/lady ObjectiveName:4 dialougeposimage:ML/Image Tasskbarr:ML/Bar diolugeopos:ML/Text dilogues[0].dialoguestrng:Hello dilogues[0].dialoguetime:2 dilogues[0].Speaker:H/grandmother")
        + Each("set FG firstaidgive.{0} {1}", "firdaidinhand:H/firstaidinhandd firstaidaction:FG/Act patient1:FG/P patient2:FG/P bloodparticle:FG/P firstaidbtninpanel:H/firstaidpanelbtn")
        + Each("set FP fuseplce.{0} {1}", "btn:FP/Btn lightt:FP/Light fuse:H/fuseinhand ObjectiveName:10")
        + Each("set LM lastmission.{0} {1}", "lastbtn:LM/Btn bro1:LM/Bro bro2:LM/Bro bro3:LM/Bro ingamecutscene:H/ingamecutscene");

    // A guard of TYPE at the origin facing +z, to patrol P0 then P1; the player far ahead.
    static string Guard(string type)
    {
        // Each with the single name TYPE fills every {0}. The guard starts at the origin, P0 lies
        // 7 behind it and P1 7 along x from P0, and the player at z 50 starts far from all three.
        return Each(@"new P0
set P0 Transform.position 0,0,-7
new P1
set P1 Transform.position 7,0,-7
set Player Transform.position 0,0,50
new G
add G NavMeshAgent
add G Animator
add G {0}
new G/Fail
set G {0}.mplayer Player
set G {0}.fAILSOUND G/Fail
set G {0}.points P0|P1
set G {0}.MoveToStart true", type);
    }

    // That guard as teachercaught11, with its fail camera and the respawn point behind.
    static readonly string Guard11 = Guard("teachercaught11") + @"
add G selectmode
new G/Cam inactive
new Respawn
set Respawn Transform.position 0,0,-30
set G teachercaught11.failcam G/Cam
set G teachercaught11.playerrespwanposition Respawn";

    /// <summary>
    /// Walks the thirteen objectives through calls, enters and clicks, completing objective 6 by a
    /// direct call. ML's bed closes 3 s after its hand click, and the objective moves from 4 to 5
    /// at 9 s. MD's bed closes and DC's sound stops 5 s after their clicks, and the cutscene lasts
    /// 2 s. LM's button stays hidden on the first entry; on the second entry, after another
    /// firstaidpickbtn call, its click brings the count to 13 and the level-up popup.
    /// </summary>
    [Fact]
    public void HorrorLevelRunsItsThirteenObjectives()
    {
        var output = LevelScene.Run(Horror, @"
frame
enter KP Player
show H/pickkey1btn
call H inventory.key1pick
call H inventory.keybtn1
enter LD Player
click LD/Hand
show H/spear
call H inventory.spearpicking
call H inventory.speackpickbtn
enter ML Player
click ML/Hand
wait 2.9
show ML/Bed Animator.parameters
wait 0.1
show ML/Bed Animator.parameters
wait 5.9
show Level LevelManager.ObjectiveName
wait 0.1
show Level LevelManager.ObjectiveName
show ML/Text Text.text
wait 1
show H/grandmother
enter MD Player
click MD/Hand
enter DC Player
click DC/Hand
wait 4.9
show MD/Bed Animator.parameters
show DC/Sound
wait 0.1
show MD/Bed Animator.parameters
show DC/Sound
call H inventory.axepicking
call H inventory.axepickbtn
call Level LevelManager.TaskCompleted 6
call H inventory.firstaidpicking
call H inventory.firstaidpickbtn
enter FG Player
click FG/Act
call H inventory.fusepicking
call H inventory.fuseplacebtn
enter FP Player
click FP/Btn
show FP/Light
call H inventory.bloodbowlpiicking
call H inventory.bloodbowlpanelebtn
enter BD Player
click H/blooddropbtn
show H/ingamecutscene
wait 2
show H/ingamecutscene
enter LM Player
show LM/Btn
call H inventory.firstaidpickbtn
enter LM Player
click LM/Btn
show Level LevelManager.ObjectiveCompleted
wait 2
show Popups/LevelUp");
        Assert.Equal(@"H/pickkey1btn active
H/spear active
ML/Bed Animator.parameters =
ML/Bed Animator.parameters = close=true
Level LevelManager.ObjectiveName = 4
Level LevelManager.ObjectiveName = 5
ML/Text Text.text = Hello
H/grandmother active
MD/Bed Animator.parameters =
DC/Sound active
MD/Bed Animator.parameters = close=true
DC/Sound inactive
FP/Light active
H/ingamecutscene active
H/ingamecutscene inactive
LM/Btn inactive
Level LevelManager.ObjectiveCompleted = 13
Popups/LevelUp active", Shown(output));
    }

    /// <summary>
    /// speackpickbtn before spearpicking leaves the axe hidden, and after it the axe shows; each
    /// later pick shows firsaidbox, fuse and bloodbowl in turn. With the mask fill at 0.01,
    /// tourchon is inactive 0.95 s after torchon and active at 1 s, and batryrecharge sets the fill
    /// to 1.
    /// </summary>
    [Fact]
    public void EquipsRevealInOrderAndTheTorchRunsDown()
    {
        var output = LevelScene.Run(Horror, @"
frame
call H inventory.inventorybtn
call H inventory.speackpickbtn
wait 1
show Fader(Clone) Fader.alpha
show H/axe
call H inventory.spearpicking
call H inventory.speackpickbtn
wait 2.5
show Fader(Clone) Fader.alpha
show H/axe
call H inventory.axepicking
call H inventory.axepickbtn
show H/firsaidbox
call H inventory.firstaidpicking
call H inventory.firstaidpickbtn
show H/fuse
call H inventory.fusepicking
call H inventory.fuseplacebtn
show H/bloodbowl
set H/Mask Image.fillAmount 0.01
call H inventory.torchon
wait 0.95
show H/tourchon
wait 0.05
show H/tourchon
call H inventory.batryrecharge
show H/Mask Image.fillAmount");
        Assert.Equal(@"Fader(Clone) Fader.alpha = 1
H/axe inactive
Fader(Clone) Fader.alpha = 0
H/axe active
H/firsaidbox active
H/fuse active
H/bloodbowl active
H/tourchon inactive
H/tourchon active
H/Mask Image.fillAmount = 1", Shown(output));
    }

    /// <summary>
    /// The guard reaches P0 (0, 0, -7) by 9.8 s and P1 (7, 0, -7) by 12.5 s. The player then stands
    /// 1 past P1 in z. Facing the guard (180 degrees), the agent stays enabled; turned away (0
    /// degrees), the guard talks, stops its agent and turns Sound1 on and sound2 off, and the fail
    /// popup follows 2 s later.
    /// </summary>
    [Fact]
    public void GuardPatrolsThenCatches()
    {
        var output = LevelScene.Run(Guard("teachercaught") + @"
new G/S1 inactive
new G/S2
set G teachercaught.Sound1 G/S1
set G teachercaught.sound2 G/S2", @"
frame
click Popups/StartOK
wait 9.8
show G Transform.position
wait 2.7
show G Transform.position
set Player Transform.position 7,0,-6
set Player Transform.rotation 0,180,0
frame
show G NavMeshAgent.enabled
set Player Transform.rotation 0,0,0
frame
show G Animator.parameters
show G NavMeshAgent.enabled
show G/S1
show G/S2
wait 2
show Popups/LevelFail
call Level GameManager.onHideObjective
frame
show Popups Canvas.enabled
wait 1.9
show HUD/Timer/Time Text.text
wait 2
show HUD/Timer/Time Text.text");
        // The timer reads 01 : 48 both 1.9 s and 3.9 s after onHideObjective, so it has stopped.
        Assert.Equal(@"G Transform.position = (0.00, 0.00, -7.00)
G Transform.position = (7.00, 0.00, -7.00)
G NavMeshAgent.enabled = true
G Animator.parameters = x=0|y=0|talk=true
G NavMeshAgent.enabled = false
G/S1 active
G/S2 inactive
Popups/LevelFail active
Popups Canvas.enabled = false
HUD/Timer/Time Text.text =  01 : 48
HUD/Timer/Time Text.text =  01 : 48", Shown(output));

        // At random (seed 3) the second leg goes to the last point.
        foreach (var guard in new[] {
            Guard("teachercaught") + "new G/S1\nnew G/S2\nset G teachercaught.Sound1 G/S1\nset G teachercaught.sound2 G/S2\nset G teachercaught.isRandom true",
            Guard11 + "\nset G teachercaught11.isRandom true" })
            Assert.EndsWith("G Transform.position = (7.00, 0.00, -7.00)\n", LevelScene.Run(guard, @"
seed 3
frame
click Popups/StartOK
wait 12.5
show G Transform.position"));
    }

    /// <summary>
    /// Runs the scene twice, with PlayerPrefs key set to 1 and then 4, and joins the two Shown
    /// results. With the player 6 ahead, the guard stays at the origin under key 1 but has moved
    /// 0.5 toward the player under key 4. At 4.52 ahead, both runs play sound2 within 1 s and
    /// disable the agent within 3 s.
    /// </summary>
    [Fact]
    public void GuardFollowsInItsRadiusThenCatches()
    {
        var output = string.Concat(new[] { 1, 4 }.Select(key => Shown(LevelScene.Run(Guard("teachercaught") + @"
new G/S1
new G/S2 inactive
set G teachercaught.Sound1 G/S1
set G teachercaught.sound2 G/S2", @"
set Player Transform.position 0,0,6
wait 0.5
show G Transform.position
set Player Transform.position 0,0,4.52
wait 1
show G/S2
wait 2
show G NavMeshAgent.enabled", () => PlayerPrefs.SetInt("key", key))) + "\n")).Trim();
        Assert.Equal(@"G Transform.position = (0.00, 0.00, 0.00)
G/S2 active
G NavMeshAgent.enabled = false
G Transform.position = (0.00, 0.00, 0.50)
G/S2 active
G NavMeshAgent.enabled = false", output);
    }

    /// <summary>
    /// The fader reads 1 at 1 s and 0 at 3.5 s. A player 1.5 ahead is caught on the next frame: the
    /// fail camera shows and the player moves to Respawn (0, 0, -30). onfailresume hides the fail
    /// popup and turns the HUD canvas on.
    /// </summary>
    [Fact]
    public void Guard11PausesThenRespawnsTheCaughtPlayer()
    {
        var output = LevelScene.Run(Guard11 + @"
new G/Popup
set G teachercaught11.failpopup G/Popup", @"
wait 1
show Fader(Clone) Fader.alpha
click Popups/StartOK
wait 2.5
show Fader(Clone) Fader.alpha
set Player Transform.position 0,0,1.5
frame
show G/Cam
show Player Transform.position
wait 2
show Popups/LevelFail
call G teachercaught11.onfailresume
show Popups/LevelFail
show HUD Canvas.enabled");
        Assert.Equal(@"Fader(Clone) Fader.alpha = 1
Fader(Clone) Fader.alpha = 0
G/Cam active
Player Transform.position = (0.00, 0.00, -30.00)
Popups/LevelFail active
Popups/LevelFail inactive
HUD Canvas.enabled = true", Shown(output));
    }

    /// <summary>
    /// For clowns set to 4, 3 and 0, the player is put 4.5, 3.5 and then 1.5 ahead for a frame
    /// each, and the follow lines number 0, 1 and 2.
    /// </summary>
    [Fact]
    public void Guard11CatchRadiusFollowsClowns()
    {
        // Select is lazy, so the three runs happen when Assert.Equal enumerates follows, and
        // enumerating it again would run them again.
        var follows = new[] { 4, 3, 0 }.Select(clowns => LevelScene.Run(Guard11, @"
set Player Transform.position 0,0,4.5
frame
set Player Transform.position 0,0,3.5
frame
set Player Transform.position 0,0,1.5
frame", () => PlayerPrefs.SetInt("clowns", clowns)));
        Assert.Equal(new[] { 0, 1, 2 }, follows.Select(o => o.Split('\n').Count(l => l == "follow")));
    }

    /// <summary>
    /// NM_Patrol and NM_MoveToDes start disabled, so N and M stay at the origin before StartOK. In
    /// the meantime, navmesh and patrol each move V and R 2 along x toward P0 (7, 0, 0). After the
    /// click, M's Animator x and y follow its velocity in x and z, about 3.5 toward P1.
    /// </summary>
    [Fact]
    public void NpcsWalkTheirWays()
    {
        var output = LevelScene.Run(@"
set Level Transform.tag GameManager
new P0
set P0 Transform.position 7,0,0
new P1
set P1 Transform.position 0,0,7
new N
add N NavMeshAgent
add N Animator
add N NM_Patrol
add N startNavmesh
set N NM_Patrol.enabled false
set N NM_Patrol.points P0|P1
set N NM_Patrol.MoveToStart true
new M
add M NavMeshAgent
add M Animator
add M NM_MoveToDes
add M startNavmesh
set M NM_MoveToDes.enabled false
set M NM_MoveToDes.goal P1
new V
add V NavMeshAgent
add V navmesh
set V navmesh.desti P0
new R
add R patrol
set R patrol.speed 1
set R patrol.movespots P0|P1
new T
add T Animator
add T teacheranim", @"
seed 1
wait 2
show N Transform.position
show M Transform.position
show V Transform.position
show R Transform.position
click Popups/StartOK
wait 1
show M Animator.parameters
set P1 Transform.position 0,0,-7
wait 1.9
show T Animator.parameters
wait 0.2
show T Animator.parameters
wait 1.4
show N Animator.parameters
wait 2
show N Transform.position
show M Transform.position
wait 3
show N Transform.position
wait 1
show N Animator.parameters
wait 2.5
show N Transform.position");
        // P1 moves to (0, 0, -7) after M has set off, yet M ends at the old (0, 0, 7). N waits at
        // P0 across 3 s and then heads for the moved P1: x and y of -2.4748704 are 3.5 divided by
        // the square root of 2, and N arrives at (0, 0, -7). teacheranim sets a between 4.9 and
        // 5.1 s into the run.
        Assert.Equal(@"N Transform.position = (0.00, 0.00, 0.00)
M Transform.position = (0.00, 0.00, 0.00)
V Transform.position = (2.00, 0.00, 0.00)
R Transform.position = (2.00, 0.00, 0.00)
M Animator.parameters = x=0|y=3.5000036
T Animator.parameters =
T Animator.parameters = a=true
N Animator.parameters = x=3.5000036|y=0
N Transform.position = (7.00, 0.00, 0.00)
M Transform.position = (0.00, 0.00, 7.00)
N Transform.position = (7.00, 0.00, 0.00)
N Animator.parameters = x=-2.4748704|y=-2.4748704
N Transform.position = (0.00, 0.00, -7.00)", Shown(output));
    }
}
