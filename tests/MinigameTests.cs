/*
 * Checks the drag-and-drop, tap and timer minigames by building scenes from generated script lines
 * and asserting on the printed log. Some run alone in one scene, S, through Plain. Others sit
 * inside the LevelScene fixture, so wins and losses show as the Level AudioSource clip and as the
 * LevelUp or LevelFail popup. Tests that depend on random picks begin with a seed command. The
 * helpers fold the log into compact strings, so one assertion can cover a whole sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MinigameTests
{
    /// <summary>
    /// Emits one set line per member string, and each string carries both the member name and its
    /// value. For example, Set("L", "LabeImage", "NextObject N") gives "set L LabeImage.NextObject
    /// N".
    /// </summary>
    static string Set(string path, string type, params string[] members) => string.Concat(members.Select(member => "set " + path + " " + type + "." + member + "\n"));

    /// <summary>
    /// Each path becomes a new object with DraggableImage and CanvasGroup.
    /// </summary>
    static string Items(params string[] paths) => string.Concat(paths.Select(path => "new " + path + "\nadd " + path + " DraggableImage\nadd " + path + " CanvasGroup\n"));

    /// <summary>
    /// A slot object whose SlotHandler names controller as ControllerObject and item as
    /// SlottedItem.
    /// </summary>
    static string Slot(string path, string controller, string item) => "new " + path + "\nadd " + path + " SlotHandler\n" + Set(path, "SlotHandler", "ControllerObject " + controller, "SlottedItem " + item);

    static string Repeat(string lines, int times) => string.Concat(Enumerable.Repeat(lines, times));

    static string Plain(string scene, string commands, System.Action setup = null) => Play.Run(new Dictionary<string, string> { { "S", scene } }, "S", commands, setup);

    /// <summary>
    /// Joins, with "; ", the rest of each log line after the prefix start, in log order. Three
    /// shows of one text therefore read as "a; b; c".
    /// </summary>
    static string Lines(string log, string start) => string.Join("; ", log.Split('\n').Where(line => line.StartsWith(start)).Select(line => line.Substring(start.Length)));

    /// <summary>
    /// Takes each path in turn and collects the second word of every line "path ..." when that word
    /// ends in active. Results are grouped by path rather than by time: States(log, "A", "B") lists
    /// all of A's states, then all of B's.
    /// </summary>
    static string States(string log, params string[] paths) => string.Join(" ", paths.SelectMany(path => log.Split('\n').Where(line => line.StartsWith(path + " ")).Select(line => line.Split(' ')[1]).Where(word => word.EndsWith("active"))));

    [Fact]
    public void LabelingSnapsWrongDropsBack()
    {
        var log = Plain("new L\nnew L/1\nnew L/2\n" + Items("L/1/a", "L/2/b") + Slot("L/A", "L", "L/1/a") + Slot("L/B", "L", "L/2/b") + @"
add L LabeImage
new L/Go
add L/Go Button
new L/Go/T
add L/Go/T Text
new N inactive
set L/B Transform.position 1,2,3
" + Set("L", "LabeImage", "Instruction \"Label it\"", "Draggables L/1/a|L/2/b", "NextObject N", "TaptoStart L/Go"), @"
frame
wait 7.9
show L/Go/T Text.text
wait 0.1
show L/Go/T Text.text
drag L/1/a L/B
show L/1/a Transform.position
drag L/2/b L/B
frame
show L/B/b Transform.position
show L/B/b
show N
drag L/1/a L/A
show N
prefs", () => UnityEngine.PlayerPrefs.SetString("Language", "Arabic"));
        // At 7.9 s the start text still shows the instruction. At 8 s it reads Tap to Start, in
        // English even though the Language pref is Arabic.
        Assert.Equal("Label it; Tap to Start", Lines(log, "L/Go/T Text.text = "));
        Assert.Contains("Language = Arabic\n", log);
        // A drop into the wrong slot sends a back to the origin. The right drop logs b as slotted,
        // makes b a child of L/B and gives it L/B's position (1, 2, 3).
        Assert.Contains("L/1/a Transform.position = (0.00, 0.00, 0.00)\nb slotted\nL/B/b Transform.position = (1.00, 2.00, 3.00)\nL/B/b active tag=Untagged Transform CanvasGroup\n", log);
        // L is completed only once both items sit in their slots, and only then does N turn
        // active.
        Assert.Contains("a slotted\nL is completed\n", log);
        Assert.Equal("inactive active", States(log, "N"));
    }

    [Fact]
    public void LabelingWithVideo()
    {
        // DescriptionEnglishAudio[0].length 2 gives the English clip a length of two seconds. The
        // trace below shows the description picture staying up that long.
        var scene = "new V\nnew V/1\n" + Items("V/1/a") + Slot("V/A", "V", "V/1/a") + @"
add V LabelImagewithVideo
add V AudioSource
new V/Go
add V/Go Button
new V/Go/T
add V/Go/T Text
new V/P inactive
add V/P Image
new N inactive
" + Set("V", "LabelImagewithVideo", "Draggables V/1/a", "DescriptionEnglishAudio aEn", "DescriptionEnglishAudio[0].length 2",
            "DescriptionSprites aPic", "DescriptionImage V/P", "NextObject N", "TaptoStart V/Go", "DescriptionArabicAudio aAr");
        var log = Plain(scene, @"
frame
drag V/1/a V/A
show V/P Image.sprite
show V AudioSource.clip
wait 1.9
show V/P
show N
wait 0.1
show V/P
show N");
        Assert.Contains("V/P Image.sprite = aPic\nV AudioSource.clip = aEn\n", log);
        // At 1.9 s the picture is active and N inactive. At 2 s the picture is hidden and N is
        // active.
        Assert.Equal("active inactive inactive active", States(log, "V/P", "N"));

        // With the Arabic pref, the same drop plays the Arabic clip.
        log = Plain(scene, "frame\ndrag V/1/a V/A\nshow V AudioSource.clip", () => UnityEngine.PlayerPrefs.SetString("Language", "Arabic"));
        Assert.Contains("V AudioSource.clip = aAr\n", log);
    }

    /// <summary>
    /// Builds nine inactive groups, C/0 to C/8, each holding one item x, plus a stray item C/y and
    /// a single slot C/S. The activity uses the Level object as its audio and game manager, and the
    /// right and wrong clips are set on AudioManager. Each run seeds 2 and lets one frame pass
    /// before the caller's commands.
    /// </summary>
    static string RunClassification(string commands, int items = 9) => LevelScene.Run("new C\n" + string.Concat(Enumerable.Range(0, items).Select(i => "new C/" + i + " inactive\n" + Items("C/" + i + "/x")))
        + Items("C/y") + Slot("C/S", "C", "C/0/x") + @"
add C ClassificationActivity
new C/R inactive
new C/W inactive
new C/Go
add C/Go Button
on C/Go C ClassificationActivity.TaptooStart
set Level AudioManager.correct right
set Level AudioManager.wrong wrong
" + Set("C", "ClassificationActivity", "AM Level", "gm Level", "RightImage C/R", "wrongimage C/W", "TaptoStart C/Go",
        "Draggables " + string.Join("|", Enumerable.Range(0, items).Select(i => "C/" + i))), "seed 2\nframe\n" + commands);

    // The popup canvas closed by the player stays closed.
    const string Closed = "\ncall Level GameManager.onHideObjective\nframe\nshow Popups Canvas.enabled";

    [Fact]
    public void Classification()
    {
        // After Go, the first group shown is C/6. Its right drop shows the right image for a
        // second, after which C/3 replaces C/6. The stray C/y drop shows the wrong image. Six more
        // right drops, in the order 3, 1, 8, 0, 2, 7, do not finish the activity. The eighth right
        // drop, C/4, plays win, and LevelUp appears two seconds later.
        var log = RunClassification(@"
click C/Go
wait 0.5
show C/6
drag C/6/x C/S
show C/R
show Level AudioSource.clip
wait 1
show C/R
show C/3
show C/6
drag C/y C/S
show C/W
show Level AudioSource.clip
" + string.Concat("318027".Select(i => "wait 0.5\ndrag C/" + i + "/x C/S\n")) + @"
wait 2
show Popups/LevelUp
drag C/4/x C/S
frame
show Level AudioSource.clip
wait 2
show Popups/LevelUp");
        // Grouped by path: C/R is active then inactive, C/3 is active, C/6 is active then
        // inactive, and C/W is active.
        Assert.Equal("active inactive active active inactive active", States(log, "C/R", "C/3", "C/6", "C/W"));
        Assert.Equal("right; wrong; win", Lines(log, "Level AudioSource.clip = "));
        Assert.Equal("inactive active", States(log, "Popups/LevelUp"));

        // Two wrong drops made without pressing Go play lose, and LevelFail appears two seconds
        // later.
        log = RunClassification("drag C/y C/S\ndrag C/y C/S\nframe\nshow Level AudioSource.clip\nwait 2\nshow Popups/LevelFail" + Closed);
        Assert.Contains("Level AudioSource.clip = lose\nPopups/LevelFail active", log);
        Assert.Contains("Popups Canvas.enabled = false", log);

        // Eight items: the last right drop wins, then the activity hides.
        log = RunClassification("click C/Go\n" + string.Concat("63170245".Select(i => "wait 0.5\ndrag C/" + i + "/x C/S\n")) + "wait 2.1\nshow C\nshow Popups/LevelUp" + Closed, 8);
        // By 2.1 s after the last drop, C itself is inactive and LevelUp is up.
        Assert.Equal("inactive active", States(log, "C", "Popups/LevelUp"));
        Assert.Contains("Popups Canvas.enabled = false", log);
    }

    [Fact]
    public void PlaceInOrder()
    {
        var log = Plain("new P\nnew P/0 inactive\nnew P/1 inactive\n" + Items("P/0/a", "P/0/b", "P/1/a", "P/1/b")
            + Slot("P/A", "P", "P/0/a") + Slot("P/B", "P", "P/0/b") + @"
add P PlaceInOrder
new N inactive
new P/Go
add P/Go Button
on P/Go P PlaceInOrder.TaptooStart
" + Set("P", "PlaceInOrder", "OrderSlotLength 2", "Order P/0|P/1", "NextObject N", "TaptoStart P/Go"), @"
frame
click P/Go
wait 0.5
show P/0
drag P/0/a P/B
show P PlaceInOrder.WrongDecision
drag P/0/a P/A
drag P/0/b P/B
show P/1
wait 0.5
show P/0
show P/1
drag P/1/a P/A
show N
drag P/1/b P/B
show N");
        // P/0 is shown first. Half a second after both of its items are placed, P/1 replaces it. N
        // wakes only after P/1's second item is placed.
        Assert.Equal("active inactive inactive active inactive active", States(log, "P/0", "P/1", "N"));
        // The single drop of a into the wrong slot is counted in WrongDecision.
        Assert.Contains("WrongDecision = 1\n", log);
    }

    /// <summary>
    /// Four buttons, D/0 to D/3, call dance0 to dance3. The Animator on D is the player animator,
    /// and D/L and D/S are the lives and score texts. Each run seeds 1.
    /// </summary>
    static string RunDance(string commands) => LevelScene.Run("new D\nadd D Lvl7scr\nadd D Animator\nnew D/L\nadd D/L Text\nnew D/S\nadd D/S Text\n"
        + string.Concat(Enumerable.Range(0, 4).Select(i => string.Format("new D/{0}\nadd D/{0} Button\nadd D/{0} Image\non D/{0} D Lvl7scr.dance{0}\n", i)))
        + Set("D", "Lvl7scr", "gamemanager Level", "AM Level", "playeranimator D", "livesnscore D/L|D/S", "buttons D/0|D/1|D/2|D/3"), "seed 1\n" + commands);

    [Fact]
    public void Dance()
    {
        var log = RunDance(@"
wait 3.1
show D/0 Image.color.a
show D/1 Image.color.a
click D/0
click D/1
wait 4
click D/1
wait 8
frame
show D/L Text.text
show D/S Text.text
show HUD
" + string.Concat("321130200".Select(i => "click D/" + i + "\nwait 4\n")) + @"
wait 2
show Popups/LevelUp");
        // At 3.1 s, D/0 is fully opaque and D/1 has alpha 0.47058824.
        Assert.Contains("D/0 Image.color.a = 1\nD/1 Image.color.a = 0.47058824\n", log);
        // After the mixed clicks, lives and score both read 1 and the HUD is hidden.
        Assert.Contains("D/L Text.text = 1\nD/S Text.text = 1\nHUD inactive", log);
        // Nine more clicks, four seconds apart, end in LevelUp.
        Assert.Contains("Popups/LevelUp active", log);

        // With no clicks at all, LevelFail is up by 17.1 s.
        Assert.Contains("Popups/LevelFail active", RunDance("wait 17.1\nshow Popups/LevelFail"));
    }

    [Fact]
    public void ForcePT()
    {
        // The four buttons start non-interactable, and the one Text on F serves as the score. Each
        // run seeds 3.
        var log = LevelScene.Run("new F\nadd F forcePT\nadd F Animator\nadd F Text\nnew F/B\nnew F/C\n"
            + string.Concat(Enumerable.Range(0, 4).Select(i => string.Format("new F/{0}\nadd F/{0} Button\nset F/{0} Button.interactable false\n", i)))
            + Set("F", "forcePT", "btns F/0|F/1|F/2|F/3", "anim F", "score F", "GM Level", "btnsss F/B", "controlss F/C"), @"
seed 3
frame
call F forcePT.situpss
call F forcePT.pushups
wait 4
show F Text.text
wait 2.1
show F Text.text
" + Repeat("call F forcePT.bellys\nwait 6\n", 9) + @"
show F Text.text
show F/B
wait 2
show Popups/LevelUp");
        // The score text is empty at 4 s and reads 10 at 6.1 s after situpss and pushups. It reads
        // 100 after nine bellys calls six seconds apart. The empty text is the first entry of the
        // joined string.
        Assert.Equal("; 10; 100", Lines(log, "F Text.text = "));
        // Mission Clear is logged exactly once.
        Assert.Single(log.Split('\n'), "Mission Clear");
        // F/B is hidden, and LevelUp follows two seconds later.
        Assert.Equal("inactive active", States(log, "F/B", "Popups/LevelUp"));
    }

    /// <summary>
    /// G serves as the mask, the player animator host and the fill image, and the Level object
    /// fills the three manager fields.
    /// </summary>
    static readonly string Gym = "new G\nadd G gyn\nadd G Animator\nadd G Image\nnew G/T\nadd G/T Text\nnew G/B\nnew G/P\n"
        + Set("G", "gyn", "LM Level", "GM Level", "AM Level", "Mask G", "myplayer G", "timeText G/T", "btn G/B", "btn1 G/P");

    [Fact]
    public void GymMeterAndCountdown()
    {
        var log = LevelScene.Run(Gym, "frame\nshow G Image.fillAmount\n" + Repeat("call G gyn.gym1\n", 64) + @"
frame
show G/P
call G gyn.gym5
wait 10.2
show G/T Text.text
show EventCamera
call G gyn.gym5fail
show Level AudioSource.clip");
        // This is the fill after the first frame, before any gym1 call.
        Assert.Contains("G Image.fillAmount = 0.29978335\n", log);
        // 64 gym1 calls hide G/P.
        Assert.Contains("G/P inactive", log);
        // gym5's countdown reaches 0.00 by 10.2 s and the event camera turns on. The clip shown
        // after the later gym5fail is win.
        Assert.Contains("G/T Text.text = 0.00\nEventCamera active", log);
        Assert.Contains("clip = win", log);

        log = LevelScene.Run(Gym, "frame\ncall G gyn.gym5\nwait 5\ncall G gyn.gym5fail\nshow G/T\nshow Level AudioSource.clip");
        // gym5fail at 5 s, before the countdown ends, hides the timer text and plays lose.
        Assert.Contains("G/T inactive tag=Untagged Transform Text\nLevel AudioSource.clip = lose", log);
    }

    static readonly string Jog = "new J\nadd J joging\nadd J Animator\nadd J Image\n"
        + Set("J", "joging", "AM Level", "GM Level", "Mask J", "myPlayer J", "y1 J", "y2 J", "y3 J");

    [Fact]
    public void Jogging()
    {
        var log = LevelScene.Run(Jog, "frame\ncall J joging.btn\nshow J Animator.parameters\n" + Repeat("call J joging.btn\n", 63)
            + "show J Animator.parameters\nframe\nshow Level AudioSource.clip");
        // The first btn call sets yoga. After 64 calls yoga1 is set as well, and the next frame
        // plays win.
        Assert.Equal("yoga=true; yoga=true|yoga1=true", Lines(log, "J Animator.parameters = "));
        Assert.Contains("clip = win", log);

        // After 23.2 s with no input the clip is lose. The 99 later btn calls produce no level
        // clear, and level fail is logged only once.
        log = LevelScene.Run(Jog, "wait 23.2\nshow Level AudioSource.clip\n" + Repeat("call J joging.btn\n", 99) + "frame");
        Assert.Contains("clip = lose", log);
        Assert.Single(log.Split('\n'), "level fail");
        Assert.DoesNotContain("level clear", log);
    }

    [Fact]
    public void SliderTask()
    {
        var log = LevelScene.Run("new W\nadd W levelthingsworking\nnew W/S\nadd W/S Slider\nnew W/P\nadd W/P Button\nnew W/A\n"
            + Set("W", "levelthingsworking", "playtask W/P", "slide W/S", "workinganim W/A"), "frame\n" + Repeat("call W levelthingsworking.starttask\n", 19) + @"
show W/S Slider.value
show HUD/Pause
show W/P
call W levelthingsworking.starttask
show W/S
show W/P
show HUD/Pause");
        // After 19 starttask calls the slider is at 0.95000017, pause is hidden and the play
        // button is still shown.
        Assert.Contains("W/S Slider.value = 0.95000017\n", log);
        // The twentieth call hides the slider and the play button and brings pause back. States
        // lists HUD/Pause, then W/P, then W/S.
        Assert.Equal("inactive active active inactive inactive", States(log, "HUD/Pause", "W/P", "W/S"));
    }

    [Fact]
    public void Bathing()
    {
        // Buttons A, B and C all call Onclick1. They are the ShampoBtn, SoapBtn and TowelBtn
        // fields, whose panels are B/1, B/2 and B/3.
        var log = Plain("new B\nadd B OnclickBoutton\nnew B/M\nnew B/1 inactive\nnew B/2 inactive\nnew B/3 inactive\n"
            + string.Concat("ABC".Select(i => string.Format("new B/{0}\nadd B/{0} Button\non B/{0} B OnclickBoutton.Onclick1\n", i)))
            + Set("B", "OnclickBoutton", "Shampo B/1", "Soap B/2", "Towel B/3", "BtnMenuPanel B/M", "ShampoBtn B/A", "SoapBtn B/B", "TowelBtn B/C"), @"
frame
click B/B
click B/A
frame
click B/A
click B/B
frame
click B/C
frame
click B/C
show B/1
show B/2
show B/3");
        // Clicking soap before shampoo, clicking shampoo a second time and clicking towel a second
        // time each log an error that the button can't be clicked.
        Assert.Equal("B/B can't be clicked; B/A can't be clicked; B/C can't be clicked", Lines(log, "error: "));
        // At the end the shampoo object is inactive, while soap and towel are active.
        Assert.Equal("inactive active active", States(log, "B/1", "B/2", "B/3"));
    }

    /// <summary>
    /// catchplayer uses K's own Text for both time fields and K's own Image for the mask and
    /// progress bar. X has a collisionchase slider out of 100 that reports to Level, and Bad is a
    /// collider tagged criminal.
    /// </summary>
    static readonly string Chase = "new K\nadd K catchplayer\nadd K Text\nadd K Image\nnew K/M inactive\n"
        + Set("K", "catchplayer", "timeText K", "Mask K", "AM Level", "progresBarr K", "moral K/M", "timeeText K") + @"
new X
add X collisionchase
add X Slider
set X Slider.maxValue 100
set X collisionchase.slid X
set X collisionchase.levelupp Level
new Bad tag=criminal
add Bad Collider";

    [Fact]
    public void CatchAndChase()
    {
        var log = LevelScene.Run(Chase, "frame 31\nshow K Text.text\nshow HUD/Pause\nwait 59.6\nshow K/M\nshow EventCamera\nshow Level AudioSource.clip");
        // After 31 frames the timer reads 59.50 and pause is hidden. 59.6 s later K/M and the
        // event camera are active and the clip is win.
        Assert.Contains("K Text.text = 59.50\nHUD/Pause inactive", log);
        Assert.Equal("active active", States(log, "K/M", "EventCamera"));
        Assert.Contains("clip = win", log);

        log = LevelScene.Run(Chase, "frame\nhit K Player\nhit K Car\nenter K Player\nenter K Player\nhit K Player\nshow K Image.fillAmount\nhit K Player\n"
            + Repeat("enter X Bad\n", 4) + "show X Slider.value\nwait 2\nshow Popups/LevelUp\nenter X Bad\nwait 2\nshow Popups/LevelUp\nshow Popups/LevelFail");
        // The hits and entries by Player and Car move K's fill to about 0.19933.
        Assert.Contains("K Image.fillAmount = 0.19933", log);
        // Four criminal entries put X at 20 of 100, and LevelUp is not yet shown two seconds
        // later.
        Assert.Contains("X Slider.value = 20\n", log);
        // After a fifth entry, LevelUp and LevelFail are both active.
        Assert.Equal("inactive active active", States(log, "Popups/LevelUp", "Popups/LevelFail"));
    }
}
