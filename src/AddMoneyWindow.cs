/*
 * Drives a shop window with a weapons tab and a free-currency tab. Each open call tints the two
 * tab sprites, activates one panel and resizes its clipped grid from ShopBaseSprite. Selecting a
 * weapon stores its number, price and currency, and the buy and equip handlers act only on that
 * stored selection, so ShowWeaponInfo must run first. The window as a whole opens and closes
 * through the WindowsAnimation on the same object, while CloseShop simply deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddMoneyWindow : MonoBehaviour
{
    public UI2DSprite ShopBaseSprite;

    public GameObject WeaponsShop;
    public GameObject FreeShop;

    public UI2DSprite WeaponShopSprite;
    public UI2DSprite BoostsShopSprite;
    
    public GameObject buttonClose;
    [Header("Weapons")]
    public UIPanel WeaponsUIPanel;
    public UIGrid WeaponsGrid;
    public UI2DSprite[] WeaponSprites;
    public GameObject ButtonBuyWeapon;
    public GameObject ButtonEquipWapon;
    public GameObject WeaponShopPanelPositionGO;
    PlayerCurrency currentWeaponCurrency;
    int currentWeaponPrice;
    int currentWeaponNumber;
    [Header("Free Curency")]
    public UIPanel BoostsUIPanel;
    public UIGrid BoostsGrid;
    public UI2DSprite[] BoostSprites;
    public GameObject ButtonBuyBoost;
    public GameObject BoostsShopPanelPositionGO;
	int currentBoost;

	Color closed = new Color(0.13725491f, 0.5254902f, 0.57254905f);
	Color opened = new Color(0f, 0.8901961f, 1f);

    public void OpenWeapons()
    {
        WeaponShopSprite.color = opened;
        BoostsShopSprite.color = closed;

        FreeShop.SetActive(false);
        WeaponsShop.SetActive(true);

        SetWeaponGridPerfect();
		// The same tint, activation and layout are applied again after the current frame ends.
		StartCoroutine (ReopenWeaponsAtEndOfFrame());
    }

	IEnumerator ReopenWeaponsAtEndOfFrame() {
		yield return new WaitForEndOfFrame ();
		
		WeaponShopSprite.color = opened;
		BoostsShopSprite.color = closed;

		FreeShop.SetActive(false);
		WeaponsShop.SetActive(true);

		SetWeaponGridPerfect();
	}

    public void OpenBoosts()
    {
		WeaponShopSprite.color = closed;
		BoostsShopSprite.color = opened;

        WeaponsShop.SetActive(false);
        FreeShop.SetActive(true);

        SetBoostGridPerfect();
    }

    public void CloseShop()
    {
		gameObject.SetActive(false);
    }

	public void OpenBuyMoneyWindow()
	{
		// GetComponent runs on every call, so a WindowsAnimation must sit on this same GameObject.
		this.gameObject.GetComponent<WindowsAnimation>().OpenWindow();
	}

	public void CloseBuyMoneyWindow()
	{
		this.gameObject.GetComponent<WindowsAnimation>().CloseWindow();
	}

    /// <summary>
    /// Sizes are truncated to ints. For example, a 640x480 base gives sY 336, a clip height of
    /// 315.84 and cells of 140x302 (from 140.8 and 302.4). The item sprites then become 126x302.
    /// </summary>
    private void SetWeaponGridPerfect()
    {
        float sX = ShopBaseSprite.width;
        float sY = ShopBaseSprite.height*0.7f;
        WeaponsUIPanel.baseClipRegion = new Vector4(0, 0, sX, sY*0.94f);
        WeaponsUIPanel.clipOffset = new Vector2(0f, 0f);//новое число для позиции окон
        this.WeaponsUIPanel.gameObject.transform.position = WeaponShopPanelPositionGO.transform.position;
        WeaponsGrid.cellHeight = (int)(sY * 0.9f);
        WeaponsGrid.cellWidth = (int)(sX * 0.22f);

        for (int i = 0; i < WeaponSprites.Length; i++)
        {
            WeaponSprites[i].width = (int)(WeaponsGrid.cellWidth*0.9f);
            WeaponSprites[i].height = (int)(WeaponsGrid.cellHeight);
        }
        WeaponsGrid.Reposition();
    }

    public void ShowWeaponInfo(int weaponNumber,int weaponPrice, PlayerCurrency weaponCurency)
    {
        currentWeaponNumber = weaponNumber;
        currentWeaponPrice = weaponPrice;
        currentWeaponCurrency = weaponCurency;
        
        ButtonBuyWeapon.SetActive(!PlayerDataHandler.IsPlayerHaveThisGun(weaponNumber));
        ButtonEquipWapon.SetActive(PlayerDataHandler.IsPlayerHaveThisGun(weaponNumber));
    }

    public void OnClickEquipWeapon()
    {
        // Equips the weapon number stored by ShowWeaponInfo, passing true, whereas the boost path
        // passes false with the boost number.
        MapUI.Instance.EquipWindow.Show(true,currentWeaponNumber);
    }

    public void OnClickBuyWeapon()
    {
        // A gold price is paid with SpendSomeGold, and any other currency with SpendSomeHard. The
        // gun is granted and the buttons swapped only when the spend call returns true, so a
        // refused payment leaves the selection and both buttons as they were.
        if (currentWeaponCurrency == PlayerCurrency.gold)
        {
            if(PlayerDataHandler.SpendSomeGold(currentWeaponPrice))
            {
                PlayerDataHandler.BuyGun(currentWeaponNumber);
                ButtonBuyWeapon.SetActive(false);
                ButtonEquipWapon.SetActive(true);
            }
        }
        else
        {
            if (PlayerDataHandler.SpendSomeHard(currentWeaponPrice))
            {
                PlayerDataHandler.BuyGun(currentWeaponNumber);
                ButtonBuyWeapon.SetActive(false);
                ButtonEquipWapon.SetActive(true);
            }
        }
    }

    private void SetBoostGridPerfect()
    {
        float sX = ShopBaseSprite.width;
        float sY = ShopBaseSprite.height*0.7f;
        BoostsUIPanel.baseClipRegion = new Vector4(0, 0, sX, sY*0.94f);
        BoostsUIPanel.clipOffset = new Vector2(0f, 0f);//новое число для позиции окон
        this.BoostsUIPanel.gameObject.transform.position = BoostsShopPanelPositionGO.transform.position;
        
        BoostsGrid.cellHeight = (int)(sY * 0.9f);
       BoostsGrid.cellWidth = (int)(sX * 0.22f);

        for (int i = 0; i < BoostSprites.Length; i++)
        {
            BoostSprites[i].width = (int)(BoostsGrid.cellWidth * 0.9f);
            BoostSprites[i].height = (int)(BoostsGrid.cellHeight);
        }
        BoostsGrid.Reposition();
    }

	public void ShowBoostInfo(int boostNumber)
	{
		currentBoost = boostNumber;
	}
	public void OnClickEquipBoost()
	{
		MapUI.Instance.EquipWindow.Show(false,currentBoost);
	}
}
