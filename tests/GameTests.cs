/*
 * Drives the game through text commands, as the example's Program does, and checks both the
 * printed output and the objects' state. Because Player keeps its state in static fields, each
 * test gets a fresh instance that starts the game again from the Main Menu. Run feeds one batch of
 * commands and returns only what that batch printed. Named, Gm and Interactable read back active
 * objects, the GameManager and the lock state of the three screen buttons.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the game from the Main Menu through the example's scenes and frame loop.
public class GameTests
{
  /// <summary>
  /// Takes over the console, so every line the game prints ends up here.
  /// </summary>
  readonly StringWriter output = new();

  /// <summary>
  /// Player.Play, called from Game.Start, removes whatever a previous test left behind and loads
  /// the Main Menu again.
  /// </summary>
  public GameTests() {
    Console.SetOut(output);
    Game.Start();
  }

  string Run(params string[] commands) {
    // Cleared first, so each assertion sees only this batch's output.
    output.GetStringBuilder().Clear();
    foreach (var c in commands) Game.Do(c);
    return output.ToString();
  }

  static GameManager Gm => GameObject.Find("GameManager").GetComponent<GameManager>();
  static GameObject[] Named(string name) => Player.objects.Where(g => g.name == name && g.activeInHierarchy).ToArray();
  static bool[] Interactable => new[] { Gm.changeScreenDownButton, Gm.changeScreenUpButton, Gm.foodWaterButton }.Select(b => b.GetComponent<Button>().interactable).ToArray();

  [Fact]
  public void MenusLoadTheirScenesAndPlayPausesTheMusic() {
    Assert.Contains("scene loaded: Credits", Run("press Credits"));
    Assert.Contains("scene loaded: Main Menu", Run("press Back"));
    Assert.Contains("scene loaded: Instructions", Run("press Instructions"));
    // wait 0 runs one frame, so the second Music's Awake finds the one already kept and is
    // destroyed by the end of that frame.
    Run("press Back", "wait 0");
    Assert.Single(Named("Music"));
    Assert.Equal("log: exited game\nquit\n", Run("press Exit"));
    Assert.True(Player.quit);
    Assert.Contains("Music sound: pause\nscene loaded: MainScene", Run("press Instructions", "press Play"));
  }

  [Fact]
  public void PausePutsOneMenuOnTheScreenShownAndLocksTheGame() {
    Run("press Play", "key p", "key p");
    Assert.Equal(0, Time.timeScale);
    Assert.True(Gm.isPaused);
    // 4.97 is the camera's y on the top screen.
    Assert.Equal(4.97f, Assert.Single(Named("Pause Menu(Clone)")).transform.position.y, 2);
    Assert.All(Gm.rocks, r => Assert.Equal(6, r.layer));
    Assert.Equal(new[] { false, false, false }, Interactable);
  }

  [Fact]
  public void ResumeUndoesThePauseAndPCanPauseAgain() {
    Run("press Play", "key p", "press Resume");
    Assert.Equal(1, Time.timeScale);
    Assert.False(Gm.isPaused);
    Assert.Empty(Named("Pause Menu(Clone)"));
    Assert.All(Gm.rocks, r => Assert.Equal(0, r.layer));
    Assert.Equal(new[] { true, true, true }, Interactable);
    Run("press Screen Down", "key p");
    // After Screen Down the camera is at 4.97 - 10 = -5.03, and the menu follows it there.
    Assert.Equal(-5.03f, Assert.Single(Named("Pause Menu(Clone)")).transform.position.y, 2);
  }

  [Fact]
  public void MainMenuFromThePauseMenuRestartsTime() {
    Assert.Contains("scene loaded: Main Menu", Run("press Play", "key p", "press Main Menu"));
    Assert.Equal(1, Time.timeScale);
  }

  [Fact]
  public void GunModeFlips() {
    Run("press Play", "key p", "press Gun Mode");
    Assert.True(Gm.gunMode);
    Run("press Gun Mode");
    Assert.False(Gm.gunMode);
  }

  [Fact]
  public void ScreenButtonsMoveTheCameraAndSwapButNotWhilePaused() {
    Run("press Play", "press Screen Down");
    Assert.Equal(-5.03f, Camera.main.transform.position.y, 2);
    Assert.Empty(Named("Screen Down"));
    Run("press Screen Up");
    Assert.Equal(4.97f, Camera.main.transform.position.y, 2);
    Assert.Empty(Named("Screen Up"));
    Run("key p", "press Screen Down");
    Assert.Equal(4.97f, Camera.main.transform.position.y, 2);
  }

  [Fact]
  public void FoodWaterGivesTheCanButNotWhilePaused() {
    Run("press Play", "press Food Water");
    Assert.Single(Named("Water Can(Clone)"));
    Run("key escape", "key p", "press Food Water");
    Assert.Empty(Named("Water Can(Clone)"));
  }

  [Fact]
  public void TheCanPoursAndWatersThePlantWhileTouchingIt() {
    // wait 60 drains thirst to 40 in a single frame. Mouse 800 403 maps to y 4.97 + (403 - 500) *
    // 0.01 = 4.00 at x 0, where the asserted can position expects it.
    Run("press Play", "wait 60", "press Food Water", "mouse 800 403", "wait 0");
    var can = Named("Water Can(Clone)")[0];
    Assert.Equal("(0.00, 4.00, 0.00)", can.transform.position.ToString());
    Assert.False(Cursor.visible);
    Assert.Contains("Give Water sound: play\nCan animator: isWatering = True", Run("down", "wait 0"));
    Assert.Equal(90, can.transform.GetChild(0).eulerAngles.z, 2);
    Assert.Equal(0, GameObject.Find("Water").transform.eulerAngles.z, 2);
    var thirst = Gm.currentThirst;
    Run("wait 1");
    // While watering, the drain is off and the test expects a gain of 25 per second.
    Assert.Equal(thirst + 25, Gm.currentThirst, 2);
    Run("wait 5");
    // Five more seconds would go far past 100, so this checks that thirst stops at 100.
    Assert.Equal(100, Gm.currentThirst);
    Assert.Contains("Give Water sound: stop\nCan animator: isWatering = False", Run("up"));
    Assert.Equal(0, can.transform.GetChild(0).eulerAngles.z, 2);
    Assert.Empty(Named("Water").Concat(Named("Collider")));
    Assert.False(can.GetComponent<WaterCanScript>().watering);
    Run("key escape");
    Assert.Empty(Named("Water Can(Clone)"));
    Assert.True(Cursor.visible);
  }

  [Fact]
  public void ThirstFallsWithTimeToZeroButNotWhilePaused() {
    Run("press Play", "wait 10");
    // The first frame after Play only loads the scene; wait 10 then drains 10 at 1 per second, 100
    // to 90.
    Assert.Equal(90, Gm.currentThirst, 1);
    Run("key p", "wait 10");
    Assert.Equal(90, Gm.currentThirst, 1);
    Run("press Resume", "wait 100");
    // 100 seconds would take thirst below zero; GameManager holds it at 0, and the slider shows
    // the same value.
    Assert.Equal(0, Gm.currentThirst);
    Assert.Equal(0, GameObject.Find("Thirst Bar").GetComponent<Slider>().value);
  }

  [Fact]
  public void EachGrowthStepShowsTheNextStageAndRootWave() {
    Run("press Play", "press PotToSap");
    Assert.NotEmpty(Named("Sapling").Concat(Named("Root Wave 1")));
    Run("press SapToAlive");
    Assert.Empty(Named("Sapling"));
    Assert.NotEmpty(Named("Alive").Concat(Named("Root Wave 2")));
    Run("press AliveToThrive");
    Assert.Empty(Named("Alive"));
    // Both the Thriving stage and Root Wave 3 must be active.
    Assert.Equal(2, Named("Thriving").Concat(Named("Root Wave 3")).Count());
  }

  [Fact]
  public void TheWiresTakeTheThreeSpotsOneEach() {
    Run("press Play", "wait 0");
    string Spots(string name) => string.Join(" ", Enumerable.Range(1, 3).Select(i => Named(name + i)[0].transform.position.y).Order());
    // The wires may take the spots in any order, so the y values are sorted before they are
    // compared.
    Assert.Equal(Spots("spawn"), Spots("wire"));
  }

  [Fact]
  public void TheSaplingMovesEveryFiveSeconds() {
    Assert.DoesNotContain("isMoving", Run("press Play", "press PotToSap", "wait 4.9"));
    // At 4.9 seconds the Sapling has not moved yet; 0.2 more brings it past 5.
    Assert.Contains("Sapling animator: trigger isMoving", Run("wait 0.2"));
  }

  [Fact]
  public void TheCanvasSizeIsLoggedAtStart() {
    Assert.Contains("log: Canvas width:1600 canvas height:1000", Run("press Play", "wait 0"));
  }

  [Fact]
  public void AClickLogsTheObjectUnderTheMouse() {
    Assert.Contains("log: Treebo (UnityEngine.GameObject)", Run("press Play", "mouse 800 300", "down"));
    Assert.DoesNotContain("log:", Run("up", "mouse 100 900", "down"));
  }

  [Fact]
  public void ARockOpensTheMinigameAndPickingItsRocksClosesIt() {
    // With the camera at -5.03, screen y 203 maps to -5.03 + (203 - 500) * 0.01 = -8, which is
    // Rock 2 at x 0; while paused, this click opens nothing.
    Run("press Play", "press Screen Down", "key p", "mouse 800 203", "down");
    Assert.Empty(Named("Rock Minigame Container(Clone)"));
    // The second down opens the container at the end of its frame, and the last up runs one more
    // frame so its scripts can place the rocks.
    Run("press Resume", "up", "down", "up");
    var rocks = Named("Rock(Clone)");
    // There are at most nine rocks, one per spawn area, and no two may share a position.
    Assert.InRange(rocks.Length, 4, 9);
    Assert.Equal(rocks.Length, rocks.Select(r => r.transform.position.ToString()).Distinct().Count());
    Assert.All(rocks, r => Assert.Equal("Rock Minigame Container(Clone)", r.transform.parent.gameObject.name));
    Assert.Equal(new[] { false, false, false }, Interactable);
    foreach (var p in rocks.Select(r => r.transform.position))
      Run(FormattableString.Invariant($"mouse {800 + p.x * 100} {500 + (p.y + 5.03f) * 100}"), "down", "up");
    Assert.Empty(Named("Rock Minigame Container(Clone)"));
    Assert.All(Gm.rocks, r => Assert.Equal(0, r.layer));
    Assert.Equal(new[] { true, true, true }, Interactable);
  }
}
