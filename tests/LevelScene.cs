/*
 * Builds the shared level fixture: a scene script in the harness's line language, plus a Run
 * wrapper that passes it to Play.Run as the only scene, named Level, and starts there. Run also
 * hands Play.Run a setup action that seeds three player prefs. Callers append their own scene
 * lines through extra. Those lines come after the fixture, so they can add objects or re-point
 * fields that the fixture already set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A level as LevelManager runs it: one object tagged LevelManager with its managers, the player and
/// the car, cameras, HUD, popups, the coin counter and the fader prefab. Two objectives, "a" and "b",
/// of 125 s each (the pref ObjectiveTime); level 1 is selected and unlocked.
/// </summary>
public static class LevelScene
{
    /// <summary>
    /// Each line is new (an object path with optional tag= and inactive), add (a component), set (a
    /// component member, with | separating list items and [i] indexing arrays), on (a button wired
    /// to a method, optionally with an argument) or prefab. A set value that is an object path
    /// refers to that object, so LevelManager.gameManager Level points the field at the Level
    /// object itself.
    /// </summary>
    public const string Text = @"
new Level tag=LevelManager
add Level LevelManager
add Level GameManager
add Level HUD_PopupManager
add Level ObjectiveManager
add Level AudioManager
add Level AudioSource
new Level/Voice
add Level/Voice AudioSource
new Player tag=Player
add Player Collider
add Player Animator
add Player RCC_EnterExitPlayer
new Car tag=PlayerVehicle
add Car Collider
add Car Rigidbody
new PlayerCamera
new PlayerCamera/Lens
add PlayerCamera/Lens Camera
new EventCamera inactive
add EventCamera EventCamera
set EventCamera EventCamera.Target Player
new CutsceneCamera inactive
add CutsceneCamera LevelStartCutscene
set CutsceneCamera LevelStartCutscene.cutSceneType lerpFwd
set CutsceneCamera LevelStartCutscene.Target Player
new HUD
add HUD Canvas
new HUD/Vehicle
add HUD/Vehicle Canvas
new HUD/Controls
add HUD/Controls Canvas
new HUD/Controls/Stick
add HUD/Controls/Stick Joystick
new HUD/Minimap
add HUD/Minimap HUDNavigationSystem
new HUD/Timer
new HUD/Timer/Time
add HUD/Timer/Time Text
new HUD/Message inactive
add HUD/Message Text
new HUD/Pause
add HUD/Pause Button
new HUD/Action inactive
add HUD/Action Button
new HUD/Objectives
add HUD/Objectives Dropdown
new Popups
add Popups Canvas
new Popups/Pause inactive
new Popups/LevelUp inactive
new Popups/LevelFail inactive
new Popups/StartOK
add Popups/StartOK Button
new Popups/LD inactive
new Popups/LD/Text
add Popups/LD/Text Text
new Popups/Skip inactive
add Popups/Skip Button
new Stars
new Stars/1 inactive
new Stars/2 inactive
new Stars/3 inactive
new ObjectivesAudio inactive
new Coins
add Coins playertexturechange
add Coins Text
set Coins playertexturechange.moneyAmountText Coins
set Coins playertexturechange.moneyAmountText1 Coins
prefab Fader
add Fader SquaredScreenFader
set Level LevelManager.LevelDescription ""Reach the park""
set Level LevelManager.LDTime 3
set Level LevelManager.LevelStartCutSceneTime 4
set Level LevelManager.gameManager Level
set Level LevelManager.objectiveManager Level
set Level LevelManager.hudPopupManager Level
set Level LevelManager.AudioManager Level
set Level LevelManager.Player Player
set Level LevelManager.Playervehicle Car
set Level LevelManager.playeraforanim Player
set Level LevelManager.PlayerCamera PlayerCamera
set Level LevelManager.EventCamera EventCamera
set Level LevelManager.LevelStartCutsceneCamera CutsceneCamera
set Level GameManager.hudPopupManager Level
set Level GameManager.AudioManager Level
set Level GameManager.carss Car
set Level GameManager.star1 Stars/1
set Level GameManager.star2 Stars/2
set Level GameManager.star3 Stars/3
set Level GameManager.objectivesAudioSource ObjectivesAudio
set Level HUD_PopupManager.controlss HUD/Controls/Stick
set Level HUD_PopupManager.HUD HUD
set Level HUD_PopupManager.VehicleCanvas HUD/Vehicle
set Level HUD_PopupManager.PlayerControls HUD/Controls
set Level HUD_PopupManager.Minimap HUD/Minimap
set Level HUD_PopupManager.TimeText HUD/Timer/Time
set Level HUD_PopupManager.SpecialMessage HUD/Message
set Level HUD_PopupManager.PauseButton HUD/Pause
set Level HUD_PopupManager.ActionButton HUD/Action
set Level HUD_PopupManager.PopCanvas Popups
set Level HUD_PopupManager.PausePopup Popups/Pause
set Level HUD_PopupManager.LevelUpPopup Popups/LevelUp
set Level HUD_PopupManager.LevelFailPopup Popups/LevelFail
set Level HUD_PopupManager.StartOKButton Popups/StartOK
set Level HUD_PopupManager.LevelDescptionT Popups/LD/Text
set Level HUD_PopupManager.LD Popups/LD
set Level HUD_PopupManager.faderPrefab Fader
set Level HUD_PopupManager.ObjectiveList HUD/Objectives
set Level HUD_PopupManager.CutSceneSkip Popups/Skip
set Level ObjectiveManager.objectives[0].ObjectiveName a
set Level ObjectiveManager.objectives[0].ObjectiveDescription ""Go to a""
set Level ObjectiveManager.objectives[0].ObjectiveTime 1
set Level ObjectiveManager.objectives[1].ObjectiveName b
set Level ObjectiveManager.objectives[1].ObjectiveDescription ""Go to b""
set Level ObjectiveManager.objectives[1].ObjectiveTime 1
set Level ObjectiveManager.audioSource Level/Voice
set Level ObjectiveManager.dialoguesSFX voiceA|voiceB|voiceEnd
set Level AudioManager.Click click
set Level AudioManager.popUpSound popup
set Level AudioManager.Win win
set Level AudioManager.Lose lose
set Level AudioManager.TaskSound task
on Popups/StartOK Level GameManager.StartOK
on HUD/Pause Level GameManager.OnPause
";

    /// <summary>
    /// extra is appended after Text, so its lines run later. The winning test uses this to re-set
    /// playertexturechange.moneyAmountText1 to Coins2, and then reads 100 on Coins2. commands is
    /// the harness script, and setup is an optional extra pref step.
    /// </summary>
    public static string Run(string extra, string commands, Action setup = null)
    {
        return Play.Run(new Dictionary<string, string> { { "Level", Text + extra } }, "Level", commands, () =>
        {
            // The winning test's prefs dump shows ObjectiveTime = 125 both before and after the
            // win.
            PlayerPrefs.SetFloat("ObjectiveTime", 125);
            PlayerPrefs.SetInt("key", 1);
            PlayerPrefs.SetInt("openlevel", 1);
            // The caller's setup runs after the three defaults, so it can overwrite key, openlevel
            // or ObjectiveTime.
            if (setup != null) setup();
        });
    }
}
