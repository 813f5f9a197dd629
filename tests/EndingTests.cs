using System;
using UnityEngine;
using Xunit;

public class EndingTests : Play
{
    [Fact]
    public void AlarmRingsAfterTheDarkAndTurningItOffBringsTheFace()
    {
        Room();
        Clicks("Alarm Clock", 2);
        Gm.roomDark = true;
        // The alarm appears exactly 30 seconds after the room goes dark, and not a tenth earlier.
        Do("wait 29.9");
        Assert.False(Shown("Alarm"));
        Do("wait 0.1");
        Assert.True(Shown("Alarm"));
        Assert.False(Shown("Alarm Clock"));
        Assert.Equal("closed", Viewer);
        // The alarm takes four clicks to silence, which brings the face and hides the door.
        Clicks("Alarm", 4);
        Assert.False(Scenes.Objects["Alarm"].GetComponent<AudioSource>().enabled);
        Assert.False(Shown("Lamp"));
        Assert.True(Shown("Lamp Flicker"));
        Assert.False(Shown("Door"));
        Assert.True(Shown("..."));
        // Once the face is out, the alarm clock closes on its third click.
        Assert.Equal("closed", Clicks("Alarm Clock", 3)[2]);
    }

    [Fact]
    public void LookingAtTheFaceKillsThePlayer()
    {
        Room();
        Face();
        Do("look ...");
        var face = Scenes.Objects["..."].transform;
        var away = face.position - Scenes.Objects["Main Camera"].transform.position;
        // The face's yaw matches the direction from the camera to it, to three decimal places in
        // radians.
        Assert.Equal(MathF.Atan2(away.x, away.z), MathF.Atan2(face.forward.x, face.forward.z), 3);
        // Looking at the face kills the player somewhere between 99 and 119 seconds. A false Do
        // means the game quit.
        Do("wait 99");
        Assert.False(Gm.gameEnded);
        Assert.False(Do("wait 20"));
        Assert.True(Shown("Player Dead"));
        Assert.Equal("ENDING B", Text("End Text"));
    }

    [Fact]
    public void ClickingTheFaceUnarmedEndsIn20Seconds()
    {
        Room();
        Face();
        Do("look ...", "click", "wait 19.8");
        Assert.False(Gm.gameEnded);
        // Clicking the face without the gun ends the game within 20 seconds.
        Assert.False(Do("wait 20"));
        Assert.Equal("ENDING B", Text("End Text"));
    }

    [Fact]
    public void RevolverMisfiresFiveTimesThenFires()
    {
        Room();
        Gm.hasGun = true;
        // The revolver misfires on each of the first five clicks.
        Do("look Door", "click", "click", "click", "click", "click");
        Assert.False(Shown("Muzzle Flash"));
        Assert.False(Gm.gameEnded);
        Do("click");
        Assert.True(Shown("Muzzle Flash"));
        Assert.True(Gm.gameEnded);
    }

    [Fact]
    public void ShootingTheFaceGivesEndingA()
    {
        Room();
        Face();
        Gm.hasGun = true;
        Do("look ...", "click", "click", "click", "click", "click", "click");
        Assert.False(Shown("..."));
        Assert.True(Shown("Door"));
        Assert.False(Do("wait 30"));
        Assert.Equal("ENDING A", Text("End Text"));
    }

    [Fact]
    public void EndingCShowsItsScreensInOrderThenQuits()
    {
        Room();
        Gm.hasGun = true;
        // The end screen appears between 9.8 and 9.9 seconds after the shot.
        Do("look Door", "click", "click", "click", "click", "click", "click", "wait 9.8");
        Assert.False(Shown("Game End"));
        Do("wait 0.1");
        Assert.True(Shown("Game End Black"));
        Do("wait 2");
        Assert.Equal("YOUR FATE IS SEALED", Text("End Text"));
        Do("wait 5");
        Assert.True(Shown("Game Name"));
        Assert.False(Shown("End Text"));
        Do("wait 3");
        Assert.Equal("ENDING C", Text("End Text"));
        Assert.False(Do("wait 3"));
    }

    [Fact]
    public void EscapeQuitsAndTheMouseIsLockedInTheRoom()
    {
        Room();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Do("press Escape"));
    }
}
