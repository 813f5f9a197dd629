using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuAndRoomTests : Play
{
    /// <summary>
    /// This is the highlight colour menu texts take under the mouse.
    /// </summary>
    static Color Lit => new Color(0.8f, 0.8f, 0.8f);

    static Color ColorOf(string name) => Scenes.Objects[name].GetComponent<Text>().color;

    [Fact]
    public void MenuShowsAboutPagesAndPlayLoadsTheRoom()
    {
        // Scene 0 is the menu. Its first click reveals the title.
        Load(0);
        Do("click");
        Assert.True(Shown("Title"));
        Assert.False(Shown("About 1"));

        Do("mouse 960 353");
        Assert.Equal(Lit, ColorOf("About Text"));
        Do("click");
        Assert.True(Shown("About 1"));
        Assert.False(Shown("Title"));
        Do("click");
        Assert.True(Shown("About 2"));
        Do("click");
        Assert.True(Shown("Title"));
        Assert.False(Shown("About 2"));

        // The room loads between 4.8 and 5.0 seconds after Play is clicked.
        Do("mouse 960 727", "click", "wait 4.8");
        Assert.Equal(Lit, ColorOf("Play Text"));
        Assert.False(Scenes.Objects.ContainsKey("GameController"));
        Do("wait 0.2");
        Assert.True(Scenes.Objects.ContainsKey("GameController"));
    }

    [Fact]
    public void LoadInHoldsClicksFor3Point8Seconds()
    {
        Load(1);
        // A click at 3.6 seconds is ignored, and one after 3.7 seconds opens the computer.
        Do("wait 3.6", "click");
        Assert.Equal("closed", Viewer);
        Do("wait 0.1", "click");
        Assert.Equal("computer 0", Viewer);
    }

    [Fact]
    public void TurningStopsAtStraightUpAndDownAndTheChairFollows()
    {
        // The seed fixes the random room events so the angles are repeatable.
        Random.InitState(3);
        Room();
        var camera = Scenes.Objects["Main Camera"].transform;
        Do("turn 90 0");
        // The chair turns with the camera but faces the opposite way, 180 degrees off.
        Assert.Equal(90, camera.eulerAngles.y, 2);
        Assert.Equal(270, Scenes.Objects["Chair"].transform.eulerAngles.y, 2);
        Do("turn 0 120");
        // Pitch is clamped at straight up. Unity reports -90 as 270.
        Assert.Equal(270, camera.eulerAngles.x, 2);
        Do("turn 0 -300");
        Assert.Equal(90, camera.eulerAngles.x, 2);
    }

    [Fact]
    public void AimingNamesTheInteractableUnderTheCrosshair()
    {
        Room();
        Do("look Safe");
        Assert.Equal("Safe", Text("Object Text"));
        Assert.True(Shown("Hand Cursor"));
        Assert.False(Shown("Crosshair"));
        Do("look Door");
        Assert.Equal("", Text("Object Text"));
        // Without the gun, the door names nothing and clears the current interactable.
        Assert.Equal("", Gm.currentInteractable);
        Assert.True(Shown("Crosshair"));
    }

    [Fact]
    public void PaintingSwapsForTheEyesOnALookAwayAndBack()
    {
        // With seed 36, each look away from the computer and back toggles the painting.
        Random.InitState(36);
        Room();
        Do("look Door", "look Computer");
        Assert.True(Shown("Painting Eyes"));
        Assert.False(Shown("Painting"));
        Do("look Door", "look Computer");
        Assert.True(Shown("Painting"));
        Assert.False(Shown("Painting Eyes"));
    }
}
