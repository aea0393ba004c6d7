/*
 * Runs an in-game shop for six gear categories: helmet, mask, Sylinder, tube, jacket and shoes.
 * Awake reads ownership flags from PlayerPrefs, equips the owned items and fills in the price
 * labels. Each flag's key is a category prefix plus the item index. UI buttons call a Show method
 * to preview an item, which stores the category in state and the item in a static index. An
 * unowned item opens the shared buy panel, whose button calls BuyItemGeneral. That checks and
 * deducts coins through GameManager, saves the flag and selects the item, or calls
 * ResettNotBuyItem to bring back the previously selected look when coins fall short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Item_Selecter : MonoBehaviour
{
    [Space(5)]
    public static int HelmetIndex=1;
    public static int MaskIndex=1;
    public static int SylinderIndex=1;
    public static int TubeIndex=1;
    public static int JacketIndex=1;
    public static int ShoesIndex=1;
    /// <summary>
    /// Short-lived status line that ShowinfoText turns on, fills and hides again after DelayTime.
    /// </summary>
    public Text IteBuyInfo_Text;
    public Text CurrentCoins_Text;
    public string[] PlayerPrefsKeys;
    public GameObject BuyButton;
    public GameObject SelectButton;
    [Space(10)]
    public GameObject HelmetPanel;
    public GameObject MaskPanel;
    public GameObject SylinderPanel;
    public GameObject TubePanel;
    public GameObject JacketPanel;
    public GameObject ShoesPanel;
    public GameObject GeneralBuyPanel;
    public Text BuyPanelinfoTxt;
    public Text BuyPanelPriceTxt;
    [Header("Materials")]
    public Renderer HelmetMaterial;
    public Renderer MaskMaterial;
    public Renderer SylinderMaterial;
    public Renderer TubeMaterial;
    public Renderer JacketMaterial;
    public Renderer ShoesMaterial;
    /// <summary>
    /// Second shoe renderer, textured together with ShoesMaterial whenever shoe index 1 or 2 is
    /// shown.
    /// </summary>
    public Renderer ShoesMaterial2;   
    /// <summary>
    /// Shown by ResettNotBuyItem only when no shoes are selected, and hidden by every ShowShoes
    /// call.
    /// </summary>
    public GameObject DefalutShoes;   
    [Space(5)]
    [Header("Helmet to purchase")]
    [Tooltip(" place actual Item and their detail here")]
    public Buyable_Items[] HelmetItems;
    public Text[] HelmetPricesTxt;
    [Space(5)]
    [Header("Mask to purchase")]
    [Tooltip(" place actual Item and their detail here")]
    public Buyable_Items[] MaskItems;
    public Text[] MaskPricesTxt;
    [Space(5)]
    [Header("Sylinder to purchase")]
    [Tooltip(" place actual Item and their detail here")]
    public Buyable_Items[] SylinderItems;
    public Text[] SylinderPricesTxt;
    [Space(5)]
    [Header("TubeItems to PurChase")]
    [Tooltip(" place actual Item and their detail here")]
    public Buyable_Items[] TubeItems;
    public Text[] TubePricesTxt;
    [Space(5)]
    [Header("Items to PurChase")]
    [Tooltip(" place actual Item and their detail here")]
    public Buyable_Items[] JacketItems;
    public Text[] JacketPricesTxt;
    [Space(5)]
    [Header("Items to PurChase")]
    [Tooltip(" place actual Item and their detail here")]
    public Buyable_Items[] ShoesItems;
    public Text[] ShoesPricesTxt;
    /// <summary>
    /// Key prefixes. For example, "HelmetItem" plus index 2 gives "HelmetItem2", which holds 1 once
    /// that helmet is owned. Changing a prefix means flags saved under the old one are no longer
    /// read.
    /// </summary>
    public string PlayerPrefsHelmetKey = "HelmetItem";
    public string PlayerPrefsMaskKey = "MaskItem";
    public string PlayerPrefsSylinderKey = "SylinderItem";
    public string PlayerPrefsTubeKey = "TubeItem";
    public string PlayerPrefsJacketKey = "JacketItem";
    public string PlayerPrefsShoesKey = "ShoesItem";
    public string alreadybuyMessage = "You have already purchased this item";
    public string NotEnoughCoinsMessage = "You don't haev enough Coins to buy";
    public string BoughtItemSuccessMessage = "You bought Item Successfully";
    /// <summary>
    /// Seconds of scaled game time that an info message stays visible.
    /// </summary>
    public float DelayTime = 1f;
    private int lastindex=1;
    /// <summary>
    /// Index of the item currently shown in each category, starting at 1. ShowMask, ShowShoes and
    /// ResettNotBuyItem read the mask and shoes values to switch off the previous item's objects
    /// before showing another.
    /// </summary>
    private int LastHelmetIndex=1;
    private int LastMaskIndex=1;
    private int LastSylinderIndex=1;
    private int LastTubeIndex=1;
    private int LastJacketIndex=1;
    private int LastShoesIndex=1;
    /// <summary>
    /// Category of the last preview. BuyItemGeneral and ResettNotBuyItem switch on it, and with
    /// None neither changes any item.
    /// </summary>
    enum State
    {
        None,
        Helmet,
        Mask,
        Sylinder,
        tube,
        Jacket,
        Shoes
    }
    State state;
    private void Awake()
    {
        
        // WaitForSeconds in ShowinfoText runs on scaled time, so a time scale left at 0 by another
        // scene would keep info messages on screen forever.
        Time.timeScale = 1;
        CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
        // Hands the same prefixes to GameManager so that it reads the purchase flags this shop
        // writes.
        GameManager.Instance.PlayerPrefsHelmetKey = PlayerPrefsHelmetKey;
        GameManager.Instance.PlayerPrefsMaskKey = PlayerPrefsMaskKey;
        GameManager.Instance.PlayerPrefsSylinderKey = PlayerPrefsSylinderKey;
        GameManager.Instance.PlayerPrefsTubeKey = PlayerPrefsTubeKey;
        GameManager.Instance.PlayerPrefsJacketKey = PlayerPrefsJacketKey;
        GameManager.Instance.PlayerPrefsShoesKey = PlayerPrefsShoesKey;

        // Every index with a stored flag above 0 is marked bought and equipped. Because the loop
        // runs upward, the highest owned index is what remains selected: with helmets 1 and 3
        // owned, SelectedHelmet ends as 3.
        for (int i = 1; i < HelmetItems.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefsHelmetKey + i.ToString()) > 0)
            {
                HelmetItems[i].isBought = true;
                HelmetMaterial.gameObject.SetActive(true);
                HelmetMaterial.material.mainTexture = HelmetItems[i].Texture;
                GameManager.Instance.SelectedHelmet = i;
                LastHelmetIndex = i;
            }
            else
            {
                HelmetItems[i].isBought = false;
            }
            // The Unity object test skips price slots left unassigned in the inspector.
            if (HelmetPricesTxt[i])
            {
                HelmetPricesTxt[i].text = HelmetItems[i].Price.ToString();
            }
        }

        for (int i = 1; i < MaskItems.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefsMaskKey + i.ToString()) > 0)
            {
                MaskItems[i].isBought = true;

                // The previously active mask is switched off before the owned one is switched on,
                // so after the loop only the highest owned mask is visible.
                MaskItems[LastMaskIndex].Item.SetActive(false);
                MaskItems[i].Item.SetActive(true);
                GameManager.Instance.SelectedMask = i;
                LastMaskIndex = i;
            }
            else
            {
                MaskItems[i].isBought = false;
            }
            if (MaskPricesTxt[i])
            {
                MaskPricesTxt[i].text = MaskItems[i].Price.ToString();
            }
        }
       
        // As with helmets, the texture and GameManager selection end on the highest owned index.
        for (int i = 1; i < SylinderItems.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefsSylinderKey + i.ToString()) > 0)
            {
                SylinderItems[i].isBought = true;
                SylinderItems[i].Item.SetActive(true);
                SylinderMaterial.material.mainTexture = SylinderItems[i].Texture;
                GameManager.Instance.SelectedSylinder = i;
                LastSylinderIndex = i;
            }
            else
            {
                SylinderItems[i].isBought = false;
            }
            if (SylinderPricesTxt[i])
            {
                SylinderPricesTxt[i].text = SylinderItems[i].Price.ToString();
            }
        }
        for (int i = 1; i < TubeItems.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefsTubeKey + i.ToString()) > 0)
            {
                TubeItems[i].isBought = true;
                TubeItems[i].Item.SetActive(true);
                TubeMaterial.material.mainTexture = TubeItems[i].Texture;
                GameManager.Instance.SelectedTube = i;
                LastTubeIndex = i;
            }
            else
            {
                TubeItems[i].isBought = false;
            }
            if (TubePricesTxt[i])
            {
                TubePricesTxt[i].text = TubeItems[i].Price.ToString();
            }
            
        }
        for (int i = 1; i < JacketItems.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefsJacketKey + i.ToString()) > 0)
            {
                JacketItems[i].isBought = true;
                JacketMaterial.material.mainTexture = JacketItems[i].Texture;
                JacketItems[i].Item.SetActive(true);
                GameManager.Instance.SelectedJacket = i;
                LastJacketIndex = i;
            }
            else
            {
                JacketItems[i].isBought = false;
            }
            if (JacketPricesTxt[i])
            {
                JacketPricesTxt[i].text = JacketItems[i].Price.ToString();
            }
        }
        // Shoes 1 and 2 share the model in ShoesItems[2] and differ only by texture. Any other
        // owned index instead shows the model in ShoesItems[3].
        for (int i = 1; i < ShoesItems.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefsShoesKey + i.ToString()) > 0)
            {
                ShoesItems[i].isBought = true;
	            // For example, owning shoe 1 enables the ShoesItems[2] objects, puts shoe 1's
	            // texture on both renderers and hides the ShoesItems[3] model.
	            if(i == 1 || i == 2)
                {
                    ShoesItems[2].Item.SetActive(true);
                    ShoesItems[2].ItemShoes2.SetActive(true);
                    ShoesMaterial.material.mainTexture = ShoesItems[i].Texture;
                    ShoesMaterial2.material.mainTexture = ShoesItems[i].Texture;
                    ShoesItems[3].Item.SetActive(false);
                    ShoesItems[3].ItemShoes2.SetActive(false);
                    
                }
                else
                {
                    ShoesItems[2].Item.SetActive(false);
                    ShoesItems[2].ItemShoes2.SetActive(false);
                    ShoesItems[3].Item.SetActive(true);
                    ShoesItems[3].ItemShoes2.SetActive(true);
                }
                GameManager.Instance.SelectedShoes = i;
                LastShoesIndex = i;
            }
            else
            {
                ShoesItems[i].isBought = false;
            }
            if (ShoesPricesTxt[i])
            {
                ShoesPricesTxt[i].text = ShoesItems[i].Price.ToString();
            }
        }

        // All six category panels start closed until a Show*Panel call opens one.
        HideHelmetPanel();
        HideMaskPanel();
        HideSylinderPanel();
        HideTubePanel();
        HideJacketPanel();
        HideShoesPanel();
    }

     /// <summary>
     /// Shows InfoMessage, then clears and hides the text after DelayTime seconds.
     /// </summary>
     IEnumerator ShowinfoText(string InfoMessage)
    {
        IteBuyInfo_Text.gameObject.SetActive(true);
        IteBuyInfo_Text.text = InfoMessage;
        yield return new WaitForSeconds(DelayTime);
        IteBuyInfo_Text.text = string.Empty;
        IteBuyInfo_Text.gameObject.SetActive(false);
        StopCoroutine(ShowinfoText(InfoMessage));
    }


    public void WatchVideoUnlockItembtn()
    {

        // Hands the rewarded-video request to MyAdsHandler.
        MyAdsHandler.Instance.WatchVideoItemUnlockbtn();
    }
    /// <summary>
    /// Grants the helmet at HelmetIndex for free by saving its flag and marking it bought. It does
    /// not deduct coins or change GameManager.SelectedHelmet, and it only swaps the Buy button for
    /// the Select button.
    /// </summary>
    public void WatchVideoUnlockItemSuccess()
    {
        PlayerPrefs.SetInt(PlayerPrefsHelmetKey + HelmetIndex.ToString(), 1);
        HelmetItems[HelmetIndex].isBought = true;
        BuyButton.SetActive(false);
        SelectButton.SetActive(true);
        StartCoroutine(ShowinfoText(BoughtItemSuccessMessage));
    }

    /// <summary>
    /// Puts the helmet's texture on the model right away, even if it is unowned, and records the
    /// helmet and category for a later BuyItemGeneral. An owned helmet is selected at once and the
    /// buy panel is closed.
    /// </summary>
    public void ShowHelmet(int index)
    {
      
        HelmetMaterial.gameObject.SetActive(true);
        HelmetMaterial.material.mainTexture = HelmetItems[index].Texture;
        HelmetIndex = index;
        state = State.Helmet;
        if (!HelmetItems[index].isBought)
        {
            ShowGeneralBuyPanel(HelmetItems[index].Item_Name, HelmetItems[index].Price);
           
        }
        else
        {
            GameManager.Instance.SelectedHelmet = index;
            ResetBuyPanles();
            StartCoroutine(ShowinfoText(alreadybuyMessage));
            SoundManager.instance.CoinsAlertSound();
        }
    }
    /// <summary>
    /// Opens this panel and closes the other five, so only one category panel is visible at a time.
    /// </summary>
    public void ShowHelmetPanel()
    {
        if (!HelmetPanel.activeInHierarchy)
        {
            HelmetPanel.SetActive(true);
        }
        HideMaskPanel();
        HideSylinderPanel();
        HideTubePanel();
        HideJacketPanel();
        HideShoesPanel();
    }
    /// <summary>
    /// The panel is switched off only if it is currently active in the hierarchy.
    /// </summary>
    public void HideHelmetPanel()
    {
        if (HelmetPanel.activeInHierarchy)
        {
        HelmetPanel.SetActive(false);    
           
        }
        
    }
    /// <summary>
    /// Switches off the previously shown mask object before switching on the new one and
    /// remembering it in LastMaskIndex.
    /// </summary>
    public void ShowMask(int index)
    {
        #region
        MaskItems[LastMaskIndex].Item.SetActive(false);
        MaskItems[index].Item.SetActive(true);
        LastMaskIndex = index;
        #endregion
        MaskIndex = index;
        #region
        state = State.Mask;
        #endregion
        // Unowned items open the buy panel. Owned ones are selected in GameManager, and the player
        // hears the alert sound together with alreadybuyMessage.
        if (!MaskItems[index].isBought)
        {
            ShowGeneralBuyPanel(MaskItems[index].Item_Name, MaskItems[index].Price);
          
        }
        else
        {
            GameManager.Instance.SelectedMask = index;
            StartCoroutine(ShowinfoText(alreadybuyMessage));
            SoundManager.instance.CoinsAlertSound();
            ResetBuyPanles();
        }

    }
    public void ShowMaskPanel()
    {

        if (!MaskPanel.activeInHierarchy)
        {
            MaskPanel.SetActive(true);
        }
        HideHelmetPanel();
        HideSylinderPanel();
        HideTubePanel();
        HideJacketPanel();
        HideShoesPanel();
    }
    public void HideMaskPanel()
    {
        if (MaskPanel.activeInHierarchy)
        {
        MaskPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Switches on the item's object and retextures SylinderMaterial as a preview, then opens the
    /// buy panel or selects the item the same way ShowHelmet does.
    /// </summary>
    public void ShowSylinder(int index)
    {
        #region
        SylinderItems[index].Item.SetActive(true);
        SylinderMaterial.gameObject.SetActive(true);
        SylinderMaterial.material.mainTexture = SylinderItems[index].Texture;
        SylinderIndex = index;
        state = State.Sylinder;
        #endregion
        if (!SylinderItems[index].isBought)
        {
            ShowGeneralBuyPanel(SylinderItems[index].Item_Name, SylinderItems[index].Price);
           
        }
        else
        {
             GameManager.Instance.SelectedSylinder = index;
            ResetBuyPanles();
            StartCoroutine(ShowinfoText(alreadybuyMessage));
            SoundManager.instance.CoinsAlertSound();
        }
    }
    public void ShowSylinderPanel()
    {
        if (!SylinderPanel.activeInHierarchy)
        {
            SylinderPanel.SetActive(true);
        }
        HideMaskPanel();
        HideHelmetPanel();
        HideTubePanel();
        HideJacketPanel();
        HideShoesPanel();
    }
    public void HideSylinderPanel()
    {
        if (SylinderPanel.activeInHierarchy)
        {
        SylinderPanel.SetActive(false);
            
        }
    }
    /// <summary>
    /// Same preview-then-buy-or-select flow as ShowSylinder, using TubeMaterial and TubeItems.
    /// </summary>
    public void ShowTube(int index)
    {
        #region
        TubeItems[index].Item.SetActive(true);
        TubeMaterial.gameObject.SetActive(true);
        TubeMaterial.material.mainTexture = TubeItems[index].Texture;

        TubeIndex = index;
        state = State.tube;
        #endregion

        if (!TubeItems[index].isBought)
        {
            ShowGeneralBuyPanel(TubeItems[index].Item_Name, TubeItems[index].Price);
           
        }
        else
        {
            GameManager.Instance.SelectedTube = index;
            ResetBuyPanles();
            StartCoroutine(ShowinfoText(alreadybuyMessage));
            SoundManager.instance.CoinsAlertSound();
        }
    }
    public void ShowTubePanel()
    {
        if (!TubePanel.activeInHierarchy)
        {
        TubePanel.SetActive(true);
        }
        HideMaskPanel();
        HideSylinderPanel();
        HideHelmetPanel();
        HideJacketPanel();
        HideShoesPanel();
    }
    public void HideTubePanel()
    {
        if (TubePanel.activeInHierarchy)
        {
        TubePanel.SetActive(false);
            
        }
    }
    /// <summary>
    /// Same preview-then-buy-or-select flow as ShowSylinder, using JacketMaterial and JacketItems.
    /// </summary>
    public void ShowJAcket(int index)
    {
        #region
        JacketMaterial.material.mainTexture = JacketItems[index].Texture;
        JacketItems[index].Item.SetActive(true);
        JacketMaterial.gameObject.SetActive(true);
        JacketIndex = index;
        state = State.Jacket;
        #endregion
        if (!JacketItems[index].isBought)
        {
            ShowGeneralBuyPanel(JacketItems[index].Item_Name, JacketItems[index].Price); 
        }
        else
        {
            GameManager.Instance.SelectedJacket = index;
	        ResetBuyPanles();
            StartCoroutine(ShowinfoText(alreadybuyMessage));
            SoundManager.instance.CoinsAlertSound();
           
        }
    }
    public void ShowJacketPanel()
    {
        if (!JacketPanel.activeInHierarchy)
        {
            JacketPanel.SetActive(true);
        }
        HideMaskPanel();
        HideSylinderPanel();
        HideTubePanel();
        HideHelmetPanel();
        HideShoesPanel();
    }
    public void HideJacketPanel()
    {
        if (JacketPanel.activeInHierarchy)
        {
            JacketPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the default shoes. For index 1 or 2 it also hides the ShoesItems[3] model and puts the
    /// chosen texture on both shoe renderers. Then it switches off LastShoesIndex's objects and
    /// switches on the new index's. For example, going from shoe 3 to shoe 1 hides model 3,
    /// retextures both renderers with shoe 1's texture, and shows shoe 1's objects.
    /// </summary>
    public void ShowShoes(int index)
    {
        #region
        DefalutShoes.SetActive(false);
        if(index == 1 || index == 2)
        {
          ShoesItems[3].Item.SetActive(false);
           ShoesItems[3].ItemShoes2.SetActive(false);
            ShoesMaterial.material.mainTexture = ShoesItems[index].Texture;
            ShoesMaterial2.material.mainTexture = ShoesItems[index].Texture;
        }
        #region
        ShoesItems[LastShoesIndex].Item.SetActive(false);
        ShoesItems[LastShoesIndex].ItemShoes2.SetActive(false);
        ShoesItems[index].Item.SetActive(true);
        ShoesItems[index].ItemShoes2.SetActive(true);
        LastShoesIndex = index;
        #endregion
        #endregion
 
        ShoesIndex = index;      
        state = State.Shoes;
        if (!ShoesItems[index].isBought)
        {
            ShowGeneralBuyPanel(ShoesItems[index].Item_Name, ShoesItems[index].Price); 
        }
        else
        {

            GameManager.Instance.SelectedShoes = index;
	        ResetBuyPanles();
            StartCoroutine(ShowinfoText(alreadybuyMessage));
            SoundManager.instance.CoinsAlertSound();
        }
    }
    public void ShowShoesPanel()
    {
        if (!ShoesPanel.activeInHierarchy)
        {
            ShoesPanel.SetActive(true);
        }
        HideMaskPanel();
        HideSylinderPanel();
        HideTubePanel();
        HideJacketPanel();
        HideHelmetPanel();
    }
    public void HideShoesPanel()
    {
        if (ShoesPanel.activeInHierarchy)
        {
            ShoesPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the shared confirmation panel. For example, the name "Red" with price 100 gives "Do
    /// you want to buy this Red item ?" and "100".
    /// </summary>
    public void ShowGeneralBuyPanel(string text, int price)
    {
        GeneralBuyPanel.SetActive(true);
        BuyPanelinfoTxt.text = "Do you want to buy this " + text + " item ?";
        BuyPanelPriceTxt.text = price.ToString();
    }
    /// <summary>
    /// Closes the confirmation panel and clears its two texts.
    /// </summary>
    public void ResetBuyPanles()
    {
        GeneralBuyPanel.SetActive(false);
        BuyPanelinfoTxt.text = string.Empty;
        BuyPanelPriceTxt.text = string.Empty;
    }
    /// <summary>
    /// Buys the item named by state and the matching static index, so the previewing Show call must
    /// come first.
    /// </summary>
    public void BuyItemGeneral()
    {
        switch (state)
        {
            case State.Helmet:
                // Equal coins are enough: with 100 coins and a price of 100, the item is bought
                // and 0 coins remain. The flag is saved under prefix plus index, the label is
                // refreshed from GameManager, and the item becomes selected.
                if (GameManager.Instance.GetCoins() >= HelmetItems[HelmetIndex].Price)
                {
                    HelmetItems[HelmetIndex].isBought = true;
                    PlayerPrefs.SetInt(PlayerPrefsHelmetKey + HelmetIndex.ToString(), 1);
                    GameManager.Instance.DeductCoins(HelmetItems[HelmetIndex].Price);
                    CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
                    StartCoroutine(ShowinfoText(BoughtItemSuccessMessage));
                    ResetBuyPanles();
                    GameManager.Instance.SelectedHelmet = HelmetIndex;
                    SoundManager.instance.RandomePicsound();

                }
                else
                {
                    // When coins fall short, the panel closes and ResettNotBuyItem replaces the
                    // preview with the last selected item.
                    StartCoroutine(ShowinfoText(NotEnoughCoinsMessage));
                    SoundManager.instance.CoinsAlertSound();
                    ResetBuyPanles();
                    ResettNotBuyItem();
                }
                break;
            case State.Mask:
                if (GameManager.Instance.GetCoins() >= MaskItems[MaskIndex].Price)
                {
                    MaskItems[MaskIndex].isBought = true;
                    PlayerPrefs.SetInt(PlayerPrefsMaskKey + MaskIndex.ToString(), 1);
                    GameManager.Instance.DeductCoins(MaskItems[MaskIndex].Price);
                    CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
                    StartCoroutine(ShowinfoText(BoughtItemSuccessMessage));
                    ResetBuyPanles();
                    GameManager.Instance.SelectedMask = MaskIndex;
                    SoundManager.instance.RandomePicsound();

                }
                else
                {
                    StartCoroutine(ShowinfoText(NotEnoughCoinsMessage));
                    SoundManager.instance.CoinsAlertSound();
                    ResetBuyPanles();
                    ResettNotBuyItem();
                }
                break;
            case State.Sylinder:
                if (GameManager.Instance.GetCoins() >= SylinderItems[SylinderIndex].Price)
                {
                    SylinderItems[SylinderIndex].isBought = true;
                    PlayerPrefs.SetInt(PlayerPrefsSylinderKey + SylinderIndex.ToString(), 1);
                    GameManager.Instance.DeductCoins(SylinderItems[SylinderIndex].Price);
                    CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
                    StartCoroutine(ShowinfoText(BoughtItemSuccessMessage));
                    ResetBuyPanles();
                    GameManager.Instance.SelectedSylinder = SylinderIndex;
                    SoundManager.instance.RandomePicsound();
                }
                else
                {
                    StartCoroutine(ShowinfoText(NotEnoughCoinsMessage));
                    SoundManager.instance.CoinsAlertSound();
                    ResetBuyPanles();
                    ResettNotBuyItem();
                }
                break;
            case State.tube:
                if (GameManager.Instance.GetCoins() >= TubeItems[TubeIndex].Price)
                {
                    TubeItems[TubeIndex].isBought = true;
                    PlayerPrefs.SetInt(PlayerPrefsTubeKey + TubeIndex.ToString(), 1);
                    GameManager.Instance.DeductCoins(TubeItems[TubeIndex].Price);
                    CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
                    StartCoroutine(ShowinfoText(BoughtItemSuccessMessage));
                    ResetBuyPanles();
                    GameManager.Instance.SelectedTube = TubeIndex;
                    SoundManager.instance.RandomePicsound();
                }
                else
                {
                    StartCoroutine(ShowinfoText(NotEnoughCoinsMessage));
                    SoundManager.instance.CoinsAlertSound();
                    ResetBuyPanles();
                    ResettNotBuyItem();
                }
                break;
            case State.Jacket:
                if (GameManager.Instance.GetCoins() >= JacketItems[JacketIndex].Price)
                {
                    JacketItems[JacketIndex].isBought = true;
                    PlayerPrefs.SetInt(PlayerPrefsJacketKey + JacketIndex.ToString(), 1);
                    GameManager.Instance.DeductCoins(JacketItems[JacketIndex].Price);
                    CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
                    StartCoroutine(ShowinfoText(BoughtItemSuccessMessage));
                    ResetBuyPanles();
                    GameManager.Instance.SelectedJacket = JacketIndex;
                    SoundManager.instance.RandomePicsound();
                }
                else
                {
                    StartCoroutine(ShowinfoText(NotEnoughCoinsMessage));
                    SoundManager.instance.CoinsAlertSound();
                    ResetBuyPanles();
                    ResettNotBuyItem();
                }
                break;
            case State.Shoes:
                if (GameManager.Instance.GetCoins() >= ShoesItems[ShoesIndex].Price)
                {
                    ShoesItems[ShoesIndex].isBought = true;
                    PlayerPrefs.SetInt(PlayerPrefsShoesKey + ShoesIndex.ToString(), 1);
                    GameManager.Instance.DeductCoins(ShoesItems[ShoesIndex].Price);
                    CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
                    StartCoroutine(ShowinfoText(BoughtItemSuccessMessage));
                    ResetBuyPanles();
                    GameManager.Instance.SelectedShoes = ShoesIndex;
                    SoundManager.instance.RandomePicsound();
                }
                else
                {
                    StartCoroutine(ShowinfoText(NotEnoughCoinsMessage));
                    SoundManager.instance.CoinsAlertSound();
                    ResetBuyPanles();
                    ResettNotBuyItem();
                }
                break;
        }

    }

    /// <summary>
    /// Undoes a preview of an item that was not bought by restoring the GameManager selection for
    /// the category in state. A selection of 0 or less counts as none and hides that category's
    /// model. The method then sets state to None.
    /// </summary>
    public void ResettNotBuyItem()
    {     
        switch (state)
        {
            case State.Helmet:
                // For example, after previewing helmet 4 with helmet 2 selected, helmet 2's
                // texture goes back on; with no helmet selected, the helmet renderer is hidden.
                if (GameManager.Instance.SelectedHelmet > 0)

                {
                HelmetMaterial.gameObject.SetActive(true);
                HelmetMaterial.material.mainTexture = HelmetItems[GameManager.Instance.SelectedHelmet].Texture;

                }

                else
                {
                HelmetMaterial.gameObject.SetActive(false);
                    
                }
                break;
            case State.Mask:
                // The previewed mask object, recorded in LastMaskIndex, is switched off, and the
                // selected one is switched on and remembered.
                if (GameManager.Instance.SelectedMask > 0)

                {
                    MaskItems[LastMaskIndex].Item.SetActive(false);
                    MaskItems[GameManager.Instance.SelectedMask].Item.SetActive(true);
                    LastMaskIndex = GameManager.Instance.SelectedMask;
                }

                else
                {


                    MaskItems[LastMaskIndex].Item.SetActive(false);
                    if(GameManager.Instance.SelectedMask > 0)
                    MaskItems[GameManager.Instance.SelectedMask].Item.SetActive(false);
                }
                break;
            case State.Sylinder:
                // A selected item gets its object switched on and its texture put back on
                // SylinderMaterial; with no selection, the renderer is hidden.
                if (GameManager.Instance.SelectedSylinder > 0)
                {
                    SylinderItems[GameManager.Instance.SelectedSylinder].Item.SetActive(true);
                    SylinderMaterial.material.mainTexture = SylinderItems[GameManager.Instance.SelectedSylinder].Texture;
                }

                else
                {
                SylinderMaterial.gameObject.SetActive(false);
                    
                }
                break;
            case State.tube:
                // Restores the selected tube's texture, or hides TubeMaterial when nothing is
                // selected.
                if (GameManager.Instance.SelectedTube > 0)
                {
                    TubeMaterial.material.mainTexture = TubeItems[GameManager.Instance.SelectedTube].Texture;
                }

                else
                {
                TubeMaterial.gameObject.SetActive(false);
                    
                }
                break;
            case State.Jacket:
                // Restores the selected jacket's texture, or hides JacketMaterial when nothing is
                // selected.
                if (GameManager.Instance.SelectedJacket > 0)
                {
                    JacketMaterial.material.mainTexture = JacketItems[GameManager.Instance.SelectedJacket].Texture;
                }

                else
                {
                JacketMaterial.gameObject.SetActive(false);                    
                }
                break;
            case State.Shoes:
                // Selection 1 or 2 shows both shoe renderers with its texture and hides model 3.
                // Any other selection shows model 3 and hides the renderers. With nothing
                // selected, the default shoes come back and both kinds are hidden.
                if (GameManager.Instance.SelectedShoes > 0)
                {
                    DefalutShoes.SetActive(false);
                    if(GameManager.Instance.SelectedShoes == 1 || GameManager.Instance.SelectedShoes == 2)
                    {
                        ShoesItems[3].Item.SetActive(false);
                        ShoesItems[3].ItemShoes2.SetActive(false);
                        ShoesMaterial.gameObject.SetActive(true);
                        ShoesMaterial2.gameObject.SetActive(true);
                        ShoesMaterial.material.mainTexture = ShoesItems[GameManager.Instance.SelectedShoes].Texture;
                        ShoesMaterial2.material.mainTexture = ShoesItems[GameManager.Instance.SelectedShoes].Texture;
                    }
                    else
                    {
                        ShoesItems[3].Item.SetActive(true);
                        ShoesItems[3].ItemShoes2.SetActive(true);
                       ShoesMaterial.gameObject.SetActive(false);
                        ShoesMaterial2.gameObject.SetActive(false);
                    }
                }

                else
                {
                    DefalutShoes.SetActive(true);
                        ShoesMaterial.gameObject.SetActive(false);
                        ShoesMaterial2.gameObject.SetActive(false);
                        ShoesItems[3].Item.SetActive(false);
                        ShoesItems[3].ItemShoes2.SetActive(false);
                }
                break;
        }
        // Logs the category being reset to the Unity console.
        print(state);
        // From here BuyItemGeneral does nothing until another Show call sets a category.
        state = State.None;

    }
    
}
