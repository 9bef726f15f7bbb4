// The bonus roulette (J9): the strip, its layout and the ray.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the bonus roulette with scripted presses and waits, then checks the result against the
/// ItemBonus tiles it spawned. Tiles collects the ItemBonus of every live engine object.
/// UnderTheRay picks the one tile whose horizontal position falls inside a canvas-scaled band
/// around x 0 once the strip has stopped. The three facts check the credited prize, the shared
/// cooldown of both spin buttons, and the values the ad spin shows and pays.
/// </summary>
public class RouletteTests : GameTest
{
    static ItemBonus[] Tiles() { return Engine.Objects.Select(o => o.GetComponent<ItemBonus>()).Where(i => i != null).ToArray(); }

    /// <summary>The tile whose box stands over x 0, where the ray goes up.</summary>
    static ItemBonus UnderTheRay()
    {
        float half = 120 * MenuScene.CanvasScale;
        // Single throws if no tile or more than one tile lies in the band, so a strip that stops
        // between tiles also fails the test.
        return Tiles().Single(t => Math.Abs(t.transform.position.x) <= half);
    }

    [Fact]
    public void J9_ASpinCreditsTheTileUnderTheRay()
    {
        NewGame();
        var ms = Get<MainScript>();
        Run("press OCBonus 0", "press OPCase 1");
        // Each spin lays out 35 tiles.
        Assert.Equal(35, Tiles().Length);
        Run("wait 7");
        var prize = UnderTheRay();
        Assert.True(Active("BonusResult"));
        Assert.Equal(prize.Icon.sprite, Commands.Find("SpriteBInfo").GetComponent<UnityEngine.UI.Image>().sprite);
        // A new game starts with 1000, so a prize of 150 would leave 1150.
        Assert.Equal(1000 + prize.Money, (long)ms.Money);
        Assert.Equal(prize.OH, (int)ms.OH);
        Assert.Equal(prize.IO, (int)ms.IO);
        Assert.Equal(prize.BonusText.text, Text("TextBInfo1"));
        // Ten more seconds must not change the money, so the prize is paid only once.
        Run("wait 10");
        Assert.Equal(1000 + prize.Money, (long)ms.Money);
    }

    [Fact]
    public void J9_BothButtonsCoolDownFor180Seconds()
    {
        NewGame();
        Run("press OCBonus 0", "press OPCase 1", "wait 1");
        Assert.False(Interactable("OPCase 0"));
        Assert.False(Interactable("OPCase 1"));
        Assert.Equal("Осталось ", Text("TextBInfo2"));
        Assert.Equal("179 сек", Text("TextBInfo3"));
        // One plus 178 seconds is 179, and the button is still off; the next second reaches 180
        // and both buttons come back.
        Run("wait 178");
        Assert.False(Interactable("OPCase 1"));
        Run("wait 1");
        Assert.True(Interactable("OPCase 0"));
        Assert.True(Interactable("OPCase 1"));
        Assert.Equal("Реклама (х1.5)", Text("TextBInfo2"));
        Assert.Equal("Обычно (х1)", Text("TextBInfo3"));
        var first = Tiles();
        Run("press OPCase 0");
        // Unity's overloaded == reports destroyed objects as null, so a new spin destroys every
        // tile of the last one.
        Assert.All(first, t => Assert.True(t == null));
        Assert.Equal(35, Tiles().Length);
        // OCBonus 1 closes the roulette, which removes all tiles and hides the result panel.
        Run("wait 7", "press OCBonus 1");
        Assert.Empty(Tiles());
        Assert.False(Active("BonusResult"));
    }

    [Fact]
    public void J9_TheAdSpinPaysHalfAgainTruncated()
    {
        NewGame();
        Run("press OCBonus 0", "press OPCase 0");
        var shown = new[] { "150", "375", "7", "1500", "1", "30", "7500", "4", "150" };
        var credited = new[] { 150, 375, 7, 1500, 1, 30, 7500, 4, 150 };
        foreach (var t in Tiles())
        {
            int i = Array.IndexOf(shown, t.BonusText.text);
            Assert.True(i >= 0, t.BonusText.text);
            // The three rewards of a tile add up to the number at the same position as its label.
            Assert.Equal(credited[i], t.Money + t.OH + t.IO);
        }
        Run("wait 7");
        var prize = UnderTheRay();
        var ms = Get<MainScript>();
        // OH and IO start at zero, as the first fact shows, so the totals differ only by the
        // starting 1000 whichever currency pays.
        Assert.Equal(1000 + prize.Money + prize.OH + prize.IO, ms.Money + ms.OH + ms.IO);
    }
}
