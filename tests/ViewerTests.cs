using UnityEngine;
using Xunit;

public class ViewerTests : Play
{
    [Fact]
    public void BasicObjectShowsImageThenTextThenCloses()
    {
        Random.InitState(0);
        Room();
        // Each entry is the viewer after one click, as "image / text", or "closed".
        Assert.Equal(new[] { "mouse", "mouse / mouse text", "closed" }, Clicks("Mouse", 3));
        Gm.roomDark = true;
        // In the dark, any basic object shows black with the fixed line.
        Assert.Equal(new[] { "black", "black / I can't see it.", "closed" }, Clicks("Mouse", 3));
    }

    [Fact]
    public void CaseFileShowsIncidentThenNotes()
    {
        Room();
        Assert.Equal(new[] { "case file", "case file / case file incident", "case file / case file notes", "closed" }, Clicks("Case File", 4));
    }

    [Fact]
    public void ClipboardShowsItsTextsOrNothingInTheDark()
    {
        Room();
        Assert.Equal(new[] { "clipboard", "clipboard / clipboard text 0", "clipboard / clipboard examples", "closed" }, Clicks("Clipboard", 4));
        Gm.roomDark = true;
        Assert.Equal(new[] { "black", "black / I can't see it.", "closed" }, Clicks("Clipboard", 3));
    }

    [Fact]
    public void DeskPhotoHandsOverTheKeyOnce()
    {
        Room();
        // The key is handed over on the sixth click of the first visit.
        Assert.Equal(new[] { "desk photo 0", "desk photo 0 / desk photo text 0", "desk photo 1", "desk photo 1 / desk photo text 1", "desk photo 2", "closed" },
            Clicks("Desk Photo", 6));
        Assert.True(Gm.hasKey);
        Assert.True(Shown("Key Icon"));
        // A second visit stops after the first text, and no second key is given.
        Assert.Equal(new[] { "desk photo 0", "desk photo 0 / desk photo text 0", "closed" }, Clicks("Desk Photo", 3));
    }

    [Fact]
    public void LockBoxTradesTheKeyForFile2()
    {
        Room();
        // Without the key, the lock box shows only its locked image.
        Assert.Equal(new[] { "lock box 0", "lock box 0 / lock box text 0", "closed" }, Clicks("Lock Box", 3));
        Gm.hasKey = true;
        // With the key it opens, trades the key for file 2, and swaps the icons.
        Assert.Equal(new[] { "lock box 1", "lock box 1 / lock box text 1", "lock box 1 / lock box text 2", "closed" }, Clicks("Lock Box", 4));
        Assert.True(Gm.hasFile2);
        Assert.True(Shown("File Icon"));
        Assert.False(Shown("Key Icon"));
        Gm.roomDark = true;
        Assert.Equal(new[] { "black", "black / I can't see it.", "closed" }, Clicks("Lock Box", 3));
    }

    [Fact]
    public void SafeOpensOnTheCodeAndGivesThePistol()
    {
        Room();
        // The code 1182 opens the safe. The next click takes the pistol.
        Do("look Safe", "click", "type 1182", "click");
        Assert.Equal("safe 1", Viewer);
        Do("click");
        Assert.True(Gm.hasGun);
        Assert.True(Shown("Revolver"));
        Do("click");
        Assert.Equal("closed", Viewer);
        Assert.False(Shown("Safe"));
        Assert.True(Shown("Safe Empty"));
    }

    [Fact]
    public void SafeRefusesAWrongOrEmptyCode()
    {
        Room();
        Do("look Safe", "click", "type 1234", "click");
        Assert.Equal("safe 0 / It didn't work.", Viewer);
        Do("click");
        Assert.Equal("closed", Viewer);
        // Clicking the safe and submitting with nothing typed is refused like a wrong code.
        Do("click", "click");
        Assert.Equal("safe 0 / It didn't work.", Viewer);
        Do("click");
        Assert.Equal("closed", Viewer);
        Assert.False(Gm.hasGun);
    }

    [Fact]
    public void TrashCanShowsAllFourTextsOnlyOnTheFirstVisit()
    {
        Room();
        Assert.Equal(new[] { "trash can 0", "trash can 0 / trash can text 0", "trash can 0 / trash can text 1", "trash can 1",
            "trash can 1 / trash can text 2", "trash can 1 / trash can text 3", "closed" }, Clicks("Trash Can", 7));
        // Later visits skip texts 0 to 2 and show only text 3.
        Assert.Equal(new[] { "trash can 0", "trash can 1", "trash can 1 / trash can text 3", "closed" }, Clicks("Trash Can", 4));
    }

    [Fact]
    public void VcrShowsTheLitOrTheDarkVariant()
    {
        Room();
        Assert.Equal(new[] { "vcr 0", "vcr 0 / vcr text 0", "vcr 1", "vcr 1 / vcr text 1", "closed" }, Clicks("VCR", 5));
        Gm.roomDark = true;
        // In the dark the second image is variant 2 instead of 1; the first image stays the same.
        Assert.Equal(new[] { "vcr 0", "vcr 0 / vcr text 0", "vcr 2", "vcr 2 / vcr text 2", "closed" }, Clicks("VCR", 5));
    }
}
