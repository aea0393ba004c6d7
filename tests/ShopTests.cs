/*
 * Exercises the shop panel opened from the menu: restoring saved purchases from PlayerPrefs,
 * buying items in each category with coins, refusing buys when coins run short, re-equipping items
 * already owned, and unlocking an item through a watched video. Each test opens the shop with
 * OpenShop and then drives a category's Show method followed by BuyItemGeneral. It then checks the
 * coin balance, the selection held in GM, the saved PlayerPrefs keys and which preview objects are
 * active. Keys are written before OpenShop so the shop reads them as it opens.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Opens the gun selection panel from the menu, then returns the Item_Selecter found in the
    /// scene.
    /// </summary>
    static Item_Selecter OpenShop()
    {
        Menu().showGunSelectionPanel();
        return Find<Item_Selecter>();
    }

    [Fact]
    public void TheShopRestoresPricesAndBuysInEveryCategory()
    {
        // Set before the shop opens, so helmet 2 must come back as bought, selected, and with its
        // texture on the helmet renderer.
        PlayerPrefs.SetInt("HelmetItem2", 1);
        var shop = OpenShop();
        Assert.True(shop.HelmetItems[2].isBought);
        Assert.Equal(2, GM.SelectedHelmet);
        Assert.Same(shop.HelmetItems[2].Texture, shop.HelmetMaterial.material.mainTexture);
        Assert.Equal("750", shop.HelmetPricesTxt[3].text);

        // 1500 coins covers the 250 sylinder, leaving 1250; the five item-1 buys in the loop below
        // are expected to spend exactly that down to 0.
        GM.SetCoinsOnStart(1500);
        shop.ShowSylinderPanel();
        Assert.True(shop.SylinderPanel.activeSelf);
        Assert.False(shop.HelmetPanel.activeSelf);
        shop.ShowSylinder(1);
        Assert.Equal("Do you want to buy this Sylinder1 item ?", shop.BuyPanelinfoTxt.text);
        Assert.Equal("250", shop.BuyPanelPriceTxt.text);
        shop.BuyItemGeneral();
        Assert.Equal(1250, GM.GetCoins());
        Assert.Equal("1250", Coins(shop.gameObject));
        Assert.Equal(1, GM.SelectedSylinder);
        Assert.Equal(1, PlayerPrefs.GetInt("SylinderItem1"));
        Assert.False(shop.GeneralBuyPanel.activeSelf);
        Assert.Equal(shop.BoughtItemSuccessMessage, shop.IteBuyInfo_Text.text);
        // Waiting just over a second lets the purchase message hide itself.
        Host.Wait(1.1f);
        Assert.False(shop.IteBuyInfo_Text.gameObject.activeSelf);

        // Each tuple pairs a category's Show method with its GM selection getter and the
        // PlayerPrefs key that records item 1 as bought.
        foreach (var (show, selected, key) in new (Action<int>, Func<int>, string)[]
        {
            (shop.ShowHelmet, () => GM.SelectedHelmet, "HelmetItem1"),
            (shop.ShowMask, () => GM.SelectedMask, "MaskItem1"),
            (shop.ShowTube, () => GM.SelectedTube, "TubeItem1"),
            (shop.ShowJAcket, () => GM.SelectedJacket, "JacketItem1"),
            (shop.ShowShoes, () => GM.SelectedShoes, "ShoesItem1"),
        })
        {
            show(1);
            shop.BuyItemGeneral();
            Assert.Equal(1, selected());
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        Assert.Equal(0, GM.GetCoins());
    }

    [Fact]
    public void TooFewCoinsBuyNothingAndHideTheUnequippedPreview()
    {
        var shop = OpenShop();
        // 100 coins is too few for helmet 3, so this buy must fail and leave the balance at 100.
        GM.SetCoinsOnStart(100);
        shop.ShowHelmet(3);
        Assert.True(shop.HelmetMaterial.gameObject.activeSelf);
        shop.BuyItemGeneral();
        Assert.False(shop.HelmetMaterial.gameObject.activeSelf);
        Assert.False(shop.HelmetItems[3].isBought);
        Assert.Equal(100, GM.GetCoins());
        Assert.Equal(shop.NotEnoughCoinsMessage, shop.IteBuyInfo_Text.text);
        // Raising the coins and buying again must still save nothing, so a failed buy leaves no
        // item pending for a later BuyItemGeneral call.
        GM.SetCoinsOnStart(1000);
        shop.BuyItemGeneral();
        Assert.Equal(0, PlayerPrefs.GetInt("HelmetItem3"));
    }

    [Fact]
    public void AfterAFailedBuyTheEquippedItemShowsAndTheNextPreviewShowsAlone()
    {
        PlayerPrefs.SetInt("MaskItem1", 1);
        PlayerPrefs.SetInt("ShoesItem1", 1);
        var shop = OpenShop();
        foreach (var (show, piece) in new (Action<int>, Renderer)[]
            { (shop.ShowSylinder, shop.SylinderMaterial), (shop.ShowTube, shop.TubeMaterial), (shop.ShowJAcket, shop.JacketMaterial) })
        {
            // No coins are added here, so buying item 3 fails; previewing item 2 afterwards must
            // make the category's renderer visible again.
            show(3);
            shop.BuyItemGeneral();
            show(2);
            Assert.True(piece.gameObject.activeSelf);
        }
        shop.ShowMask(2);
        shop.BuyItemGeneral();
        shop.ShowMask(3);
        // After a failed mask buy, the owned mask 1 model must not stay shown beside the new
        // preview.
        Assert.False(shop.MaskItems[1].Item.activeSelf);
        shop.ShowShoes(3);
        shop.BuyItemGeneral();
        // A failed shoe buy must leave both shoe renderers visible.
        Assert.True(shop.ShoesMaterial.gameObject.activeSelf && shop.ShoesMaterial2.gameObject.activeSelf);
    }

    [Fact]
    public void ABoughtItemIsEquippedWithoutCharging()
    {
        PlayerPrefs.SetInt("MaskItem1", 1);
        PlayerPrefs.SetInt("MaskItem2", 1);
        var shop = OpenShop();
        // With masks 1 and 2 saved, the shop selects mask 2 on open and shows only that model.
        Assert.Equal(2, GM.SelectedMask);
        Assert.False(shop.MaskItems[1].Item.activeSelf);
        GM.SetCoinsOnStart(1000);
        // Showing a mask already bought equips it at once: no buy panel, no charge, and the
        // already-bought message.
        shop.ShowMask(1);
        Assert.Equal(1, GM.SelectedMask);
        Assert.Equal(1000, GM.GetCoins());
        Assert.False(shop.GeneralBuyPanel.activeSelf);
        Assert.Equal(shop.alreadybuyMessage, shop.IteBuyInfo_Text.text);
        Assert.True(shop.MaskItems[1].Item.activeSelf);
        Assert.False(shop.MaskItems[2].Item.activeSelf);
    }

    [Fact]
    public void ShoesOneAndTwoShareAModelAndAFailedBuyGoesBackToTheEquippedShoes()
    {
        PlayerPrefs.SetInt("ShoesItem3", 1);
        var shop = OpenShop();
        var shoes = shop.ShoesItems;
        // Shoes 3 uses two objects, Item and ItemShoes2, and both must show when it is equipped.
        Assert.True(shoes[3].Item.activeSelf && shoes[3].ItemShoes2.activeSelf);
        Assert.False(shoes[2].Item.activeSelf);

        shop.ShowShoes(1);
        Assert.False(shop.DefalutShoes.activeSelf);
        Assert.False(shoes[3].Item.activeSelf);
        Assert.True(shoes[1].Item.activeSelf && shoes[1].ItemShoes2.activeSelf);
        // Shoes 1 puts its texture on the second shoe renderer as well.
        Assert.Same(shoes[1].Texture, shop.ShoesMaterial2.material.mainTexture);

        // This buy fails, so the shop must fall back to the equipped shoes 3 and hide the preview
        // renderer.
        shop.BuyItemGeneral();
        Assert.True(shoes[3].Item.activeSelf && shoes[3].ItemShoes2.activeSelf);
        Assert.False(shop.ShoesMaterial.gameObject.activeSelf);
        Assert.Equal(3, GM.SelectedShoes);
    }

    [Fact]
    public void AWatchedVideoUnlocksTheHelmetShown()
    {
        var shop = OpenShop();
        shop.ShowHelmet(3);
        shop.WatchVideoUnlockItembtn();
        // One frame passes before the unlock is checked.
        Frames(1);
        Assert.True(shop.HelmetItems[3].isBought);
        Assert.Equal(1, PlayerPrefs.GetInt("HelmetItem3"));
        Assert.False(shop.BuyButton.activeSelf);
        Assert.True(shop.SelectButton.activeSelf);
        Assert.Equal(shop.BoughtItemSuccessMessage, shop.IteBuyInfo_Text.text);
        // The balance is expected to stay at 0, since no coins are added or spent.
        Assert.Equal(0, GM.GetCoins());
    }
}
