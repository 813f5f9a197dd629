using UnityEngine;
using Xunit;

public class ComputerTests : Play
{
    // The menu comes up after five clicks the first time, after three once the computer is on.
    const string Database = "mouse 586 446", RecycleBin = "mouse 586 727";

    [Fact]
    public void DatabaseFileRunsThePowerCut()
    {
        Room();
        Clicks("Computer", 5);
        Assert.True(Shown("Computer Canvas"));
        Assert.True(Shown("Computer Cursor"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // The Backspace clears a stray character before the first code is typed. The last click
        // submits it.
        Do(Database, "click", "click", "press Backspace", "type hgTWN", "click");
        Assert.Equal("computer 3 / computer text 4", Viewer);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // The second code must follow the first; after it, two clicks cut the power.
        Do("click", "click", "type FtV79d", "click");
        Assert.Equal("computer 5", Viewer);
        Do("click", "click");
        Assert.False(Shown("Ceiling Light"));
        Assert.Equal("computer 7", Viewer);
        // The waits add up to 8.5 seconds across the sequence, and the room goes dark on the last
        // step.
        Do("wait 2.3");
        Assert.Equal("computer 8", Viewer);
        Do("wait 3");
        Assert.Equal("computer 9", Viewer);
        Do("wait 2.7");
        Assert.Equal("computer 6", Viewer);
        Do("wait 0.5");
        Assert.Equal("computer 10", Viewer);
        Assert.True(Gm.roomDark);
        Do("wait 0.7", "click");
        Assert.Equal("closed", Viewer);
        // After the power cut the computer is swapped for its second setup.
        Assert.True(Shown("Computer Setup 2"));
        Assert.False(Shown("Computer Setup"));
    }

    [Fact]
    public void RecycleBinOtherFileCodeAndMistakes()
    {
        Room();
        Clicks("Computer", 5);
        Do(RecycleBin, "click", "click");
        Assert.Equal("computer 2 / computer text 2", Viewer);
        Do("click");
        Assert.Equal("computer 2 / computer text 3", Viewer);
        Do("click");
        Assert.Equal("closed", Viewer);

        Clicks("Computer", 3);
        Do(Database, "click", "click", "type wrong", "click");
        Assert.Equal("computer 3 / computer text 5", Viewer);
        Do("click");
        Assert.Equal("closed", Viewer);

        Clicks("Computer", 3);
        // Return submits like a click. A different valid second code gives text 6 instead of the
        // power cut.
        Do(Database, "click", "click", "type hgTWN", "press Return", "click", "click", "type CwX23b", "click");
        Assert.Equal("computer 4 / computer text 6", Viewer);
        Do("click");
        Assert.Equal("closed", Viewer);

        Clicks("Computer", 3);
        // A wrong second code gives text 5, and the room stays lit.
        Do(Database, "click", "click", "type hgTWN", "click", "click", "click", "type nope", "click");
        Assert.Equal("computer 4 / computer text 5", Viewer);
        Do("click");
        Assert.Equal("closed", Viewer);
        Assert.False(Gm.roomDark);
    }
}
