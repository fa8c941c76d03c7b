/*
 * Checks the level-select, loading, level-wake, menu-font and customization flows through the
 * scene harness. Each test builds scenes from script text, drives them with commands such as
 * frame, click, call and prefs, and matches the printed log. Progress lives in two prefs.
 * openlevel is the highest unlocked level and key is the selected one; the select screen reads
 * them, a win raises them, and the level scene uses key to wake one child of lvl.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// Level-select screen. L1 has only an Image. L2 and L3 also have a Button that calls
    /// setupLevel with their number, and an Animator that starts disabled. levelIcons and lockImage
    /// hold one sprite per level, in level order.
    /// </summary>
    const string Select = @"
new Select
add Select levelmanager
new Grid
new Grid/L1
add Grid/L1 Image
new Grid/L1/Star
new Grid/L2
add Grid/L2 Image
add Grid/L2 Button
add Grid/L2 Animator
set Grid/L2 Animator.enabled false
on Grid/L2 Select levelmanager.setupLevel 2
new Grid/L2/Star
new Grid/L3
add Grid/L3 Image
add Grid/L3 Button
add Grid/L3 Animator
set Grid/L3 Animator.enabled false
on Grid/L3 Select levelmanager.setupLevel 3
new Grid/L3/Star
set Select levelmanager.container Grid
set Select levelmanager.levelIcons i1|i2|i3
set Select levelmanager.lockImage k1|k2|k3
";

    /// <summary>
    /// Scene named 1. lvl holds two inactive levels, and L1 carries a playertexturechange whose two
    /// money texts both point at L1's own Text.
    /// </summary>
    const string One = @"
new Levels
add Levels lvl
new Levels/L1 inactive
add Levels/L1 Text
add Levels/L1 playertexturechange
set Levels/L1 playertexturechange.moneyAmountText Levels/L1
set Levels/L1 playertexturechange.moneyAmountText1 Levels/L1
new Levels/L2 inactive
set Levels lvl.lvls Levels/L1|Levels/L2
";

    /// <summary>
    /// An openlevel of 0 leaves both prefs unset, which is how FirstRunUnlocksAndSelectsLevelOne
    /// reaches the first-run path. Otherwise key defaults to 1.
    /// </summary>
    static string RunSelect(string commands, int openlevel, int key = 1)
    {
        return Play.Run(new Dictionary<string, string> { { "levelselecion", Select } }, "levelselecion", commands, () =>
        {
            if (openlevel == 0) return;
            PlayerPrefs.SetInt("openlevel", openlevel);
            PlayerPrefs.SetInt("key", key);
        });
    }

    /// <summary>
    /// Keeps the output lines that start with start, in output order.
    /// </summary>
    static string[] Lines(string output, string start)
    {
        return output.Split('\n').Where(line => line.StartsWith(start)).ToArray();
    }

    [Fact]
    public void LevelSelectShowsProgressIgnoresALockedLevelAndLoadsTheChosenOne()
    {
        // With openlevel 2 and key 1, L1 and L2 show their icons while L3 shows its lock sprite
        // and no star. Clicking the locked L3 leaves the prefs unchanged. Clicking L2 loads
        // Loading and stores key 2. Back on the select screen, Escape loads Menu.
        var output = RunSelect(@"
frame
show Grid/L2 Animator.enabled
show Grid/L1 Image.sprite
show Grid/L2 Image.sprite
show Grid/L3 Image.sprite
show Grid/L2/Star
show Grid/L3/Star
click Grid/L3
frame
prefs
click Grid/L2
frame
prefs
load levelselecion
key Escape", 2);
        Assert.Contains("Grid/L2 Animator.enabled = false\nGrid/L1 Image.sprite = i1\nGrid/L2 Image.sprite = i2\nGrid/L3 Image.sprite = k3\nGrid/L2/Star active", output);
        Assert.Contains("Grid/L3/Star inactive", output);
        Assert.Contains("key = 1\nopenlevel = 2\nscene Loading\nkey = 2\nopenlevel = 2\n", output);
        Assert.EndsWith("scene Menu\n", output);

        // With openlevel and key both at 3, L3 shows its icon and its Animator is enabled, whereas
        // L2's Animator stayed disabled in the run above.
        output = RunSelect(@"
frame
show Grid/L3 Animator.enabled
show Grid/L3 Image.sprite", 3, 3);
        Assert.EndsWith("Grid/L3 Animator.enabled = true\nGrid/L3 Image.sprite = i3\n", output);
    }

    [Fact]
    public void FirstRunUnlocksAndSelectsLevelOne()
    {
        // With no prefs set, the screen logs doesnt have key and the prefs then read key 1 and
        // openlevel 1. As a result L2 shows its lock sprite and no star.
        var output = RunSelect(@"
frame
prefs
show Grid/L2 Image.sprite
show Grid/L2/Star", 0);
        Assert.Contains("doesnt have key\n", output);
        Assert.Contains("key = 1\nopenlevel = 1\nGrid/L2 Image.sprite = k2\nGrid/L2/Star inactive", output);
    }

    [Fact]
    public void WinningUnlocksTheNextLevelAndPaysOnceAndNextSelectsItOnlyThen()
    {
        // extra adds Coins2 and re-points moneyAmountText1 at it, so the two money texts can be
        // checked separately.
        var output = LevelScene.Run(@"
new Coins2
add Coins2 Text
set Coins playertexturechange.moneyAmountText1 Coins2", @"
frame
call Level GameManager.onNextLevel
prefs
load Level
frame
call Level GameManager.onSuccess
call Level GameManager.onSuccess
frame
show Coins Text.text
show Coins2 Text.text
call Level GameManager.onNextLevel
frame
prefs");
        // onNextLevel before any win leaves key and openlevel at 1. The scene Level line that
        // follows comes from the load command.
        Assert.Contains("ObjectiveTime = 125\nkey = 1\nopenlevel = 1\nscene Level", output);
        // Two onSuccess calls pay 100 only once, and both money texts show it.
        Assert.Contains("Coins Text.text = 100\nCoins2 Text.text = 100\n", output);
        // After the win, onNextLevel loads levelselecion, and the prefs hold MoneyAmount 100 with
        // key and openlevel both raised to 2.
        Assert.EndsWith("scene levelselecion\nMoneyAmount = 100\nObjectiveTime = 125\nkey = 2\nopenlevel = 2\n", output);
    }

    [Fact]
    public void LoadingFillsTheBarThenLevelOneWakesTheSelectedLevel()
    {
        // Two scenes: Loading, with an empty bar, and scene 1, which holds lvl. The run starts in
        // Loading with key 1 and MoneyAmount 40.
        var output = Play.Run(new Dictionary<string, string>
        {
            { "Loading", "new Bar\nadd Bar Image\nadd Bar LoadingBarScript\nset Bar LoadingBarScript.loadingbar Bar\nset Bar Image.fillAmount 0" },
            { "1", One },
        }, "Loading", @"
frame 3
show Bar Image.fillAmount
frame
show Bar Image.fillAmount
frame
frame
show Levels/L1
show Levels/L1 Text.text", () =>
        {
            PlayerPrefs.SetInt("key", 1);
            PlayerPrefs.SetInt("MoneyAmount", 40);
        });
        // After three frames the bar is at 0.9.
        Assert.Contains("Bar Image.fillAmount = 0.9", output);
        // One frame later the bar is full. Within the next two frames scene 1 loads, logs L1 and
        // wakes Levels/L1, the child for key 1.
        Assert.Contains("Bar Image.fillAmount = 1\nscene 1\nL1\nLevels/L1 active", output);
        // The woken level's money text shows the MoneyAmount pref, 40.
        Assert.EndsWith("Levels/L1 Text.text = 40\n", output);
    }

    [Fact]
    public void UseMyKeyWakesItsOwnLevel()
    {
        // With UseMyKey true, lvl uses its own key field of 2 instead of the pref key 1, and wakes
        // Levels/L2.
        var output = Play.Run(new Dictionary<string, string> { { "1", One + "set Levels lvl.UseMyKey true\nset Levels lvl.key 2" } }, "1", @"
show Levels/L1
show Levels/L2", () => PlayerPrefs.SetInt("key", 1));
        // Equal checks the whole log: L1 stays inactive and nothing else is printed.
        Assert.Equal("scene 1\nLevels/L1 inactive tag=Untagged Transform Text playertexturechange\nLevels/L2 active tag=Untagged Transform\n", output);
    }

    [Fact]
    public void FontPickedInTheMenuGoesOnTheNextScenesTexts()
    {
        // The menu's font button passes index 1 and Play loads levelselecion. By the second frame
        // there, FontChanger has set fonts[1], Comic, on each text in alltexts.
        var output = Play.Run(new Dictionary<string, string>
        {
            { "Menu", @"
new Menu
add Menu menu
new Menu/Trial
add Menu/Trial Toggle
new Menu/Time
set Menu menu.togle Menu/Trial
set Menu menu.timeAmountObject Menu/Time
new Menu/Font
add Menu/Font Button
on Menu/Font Menu menu.slectfont 1
new Menu/Play
add Menu/Play Button
on Menu/Play Menu menu.play" },
            { "levelselecion", @"
new Title
add Title Text
new Hint
add Hint Text
add Title FontChanger
set Title FontChanger.alltexts Title|Hint
set Title FontChanger.fonts Arial|Comic" },
        }, "Menu", @"
frame
click Menu/Font
click Menu/Play
frame 2
show Title Text.font
show Hint Text.font");
        Assert.Contains("Title Text.font = Comic\nHint Text.font = Comic\n", output);
    }

    [Fact]
    public void CustomizationPanelsSwapMaterialsSaveTheTopAndTheShopPauses()
    {
        // The fixture level gains a customization kit. texturechange swaps panels and materials,
        // charactercanvon opens the shop over the HUD, textureforplayer holds three textures, and
        // ColorPickerBySliders reads three sliders.
        var output = LevelScene.Run(@"
new Kit
add Kit texturechange
add Kit charactercanvon
add Kit textureforplayer
add Kit ColorPickerBySliders
new Kit/Main
new Kit/Colors inactive
new Kit/SofaMain
new Kit/SofaColors inactive
new Kit/Shop inactive
new Kit/ShopBtn
new Kit/R
add Kit/R Slider
new Kit/G
add Kit/G Slider
new Kit/B
add Kit/B Slider
new Body
add Body Renderer
new Hair
add Hair Renderer
new Sofa
add Sofa Renderer
set Kit texturechange.mainpanel Kit/Main
set Kit texturechange.colorpanel Kit/Colors
set Kit texturechange.mainsofapanel Kit/SofaMain
set Kit texturechange.sofacolorpanel Kit/SofaColors
set Kit texturechange.PlayerMaterial Body|Hair
set Kit texturechange.sofamaterial Sofa
set Kit texturechange.Purple purple
set Kit texturechange.sofa2 velvet
set Kit charactercanvon.panel Kit/Shop
set Kit charactercanvon.popoupcanv Popups
set Kit charactercanvon.timee HUD/Timer
set Kit charactercanvon.pausebtn HUD/Pause
set Kit charactercanvon.taskk HUD/Objectives
set Kit charactercanvon.myshopbtn Kit/ShopBtn
set Kit charactercanvon.coinimage Coins
set Kit textureforplayer.textures t1|t2|t3
set Kit ColorPickerBySliders.redSlider Kit/R
set Kit ColorPickerBySliders.greenSlider Kit/G
set Kit ColorPickerBySliders.blueSlider Kit/B", @"
wait 5
click Popups/StartOK
call Kit texturechange.yesbtn
show Kit/Main
show Kit/Colors
show HUD/Controls Canvas.enabled
call Kit texturechange.purple
call Kit texturechange.donebtn
show Kit/Colors
show HUD/Controls Canvas.enabled
show Body Renderer.material
show Hair Renderer.material
call Kit texturechange.sofayes
show Kit/SofaMain
show Kit/SofaColors
show HUD/Controls Canvas.enabled
call Kit texturechange.Sofa2
call Kit texturechange.sofadonebtn
show Kit/SofaColors
show HUD/Controls Canvas.enabled
show Sofa Renderer.material
key T
key T
key T
key T
key V
set Kit/R Slider.value 1
set Kit/B Slider.value 0.5
frame
show Kit ColorPickerBySliders.color
call Kit charactercanvon.shopbtn
show Kit/Shop
show HUD/Pause
show Level LevelManager.ObjectiveTimer
wait 1
show Level LevelManager.ObjectiveTimer
call Kit charactercanvon.slectbtnfn
frame
show Level LevelManager.ObjectiveTimer
show Kit/Shop
show HUD/Pause
show HUD/Timer
prefs");
        // Trace: yesbtn shows the colour panel, donebtn hides it, and the sofa buttons do the same
        // with the sofa panels. The shop is active after shopbtn and inactive after slectbtnfn.
        Assert.Equal(new[] { "inactive", "active", "inactive", "inactive", "active", "inactive", "active", "inactive" },
            Lines(output, "Kit/").Select(line => line.Split(' ')[1]));
        // Index 3 of a line such as "HUD/Controls Canvas.enabled = false" is the value. The
        // controls hide while a colour panel is open and return after each done button.
        Assert.Equal(new[] { "false", "true", "false", "true" }, Lines(output, "HUD/Controls").Select(line => line.Split(' ')[3]));
        Assert.Contains("Body Renderer.material = purple\nHair Renderer.material = purple\n", output);
        Assert.Contains("Sofa Renderer.material = velvet\n", output);
        // With R at 1, B at 0.5 and G left at 0, the picked colour after one frame is RGBA(1, 0,
        // 0.5, 1).
        Assert.Contains("Kit ColorPickerBySliders.color = RGBA(1.000, 0.000, 0.500, 1.000)\n", output);
        Assert.Contains("HUD/Timer active", output);
        // The substring up to " tag" drops the tag and component list that show prints after an
        // object's state. Pause is hidden while the shop is open and back after select.
        Assert.Equal(new[] { "HUD/Pause inactive", "HUD/Pause active" }, Lines(output, "HUD/Pause").Select(line => line.Substring(0, line.IndexOf(" tag"))));
        // The objective timer holds still for the second spent in the shop, and moves again on the
        // frame after select.
        var timer = Lines(output, "Level LevelManager.ObjectiveTimer");
        Assert.Equal(timer[0], timer[1]);
        Assert.NotEqual(timer[1], timer[2]);
        // The prefs dump taken after the T and V key presses holds newTop = 1.
        Assert.Contains("newTop = 1\n", output);
    }
}
