/*
 * Checks that picking up a red material updates the game manager's counter, the red and looter
 * preference keys, the phone's counter text and image, and the saved item list, and that it
 * deactivates the pickup.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
    [Fact]
    public void PickingUpAMaterialRaisesTheCounterAndTheKeyThePhoneReads()
    {
        var player = World.Start();
        var gm = World.Get<GameManager>("GameManager");
        Host.Frame();
        var item = World.Zone("RedMaterial", player.transform.position, Vector2.one);
        // One frame registers the overlap before the action press. Three more let the pickup
        // update the counters.
        Host.Frame();
        Host.Frame(KeyCode.E);
        Host.Frames(3);
        Assert.Equal(1, gm.RedMaterialCounter);
        Assert.Equal(1, PlayerPrefs.GetInt("redMaterialTemp"));
        Assert.Equal(1, PlayerPrefs.GetInt("looterMaterialTemp"));
        Assert.Equal("1", gm.SpinnerTxtRed.text);
        Assert.True(gm.redMatImage.activeSelf && !item.activeSelf);
        Assert.Equal("RedMaterial", gm.savedItems[0]);
        Assert.Empty(Host.errors);
    }
}
