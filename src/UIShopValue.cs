/*
 * Shows the player's money and gold balances, with two buttons that swap between the coin and
 * money shop panels. It uses GameManager's camera, so it expects the flight scene's manager to
 * exist.
 */
using UnityEngine;

public class UIShopValue : MonoBehaviour {

    public GUIText moneyValue;
    public GUIText goldValue;

    public Button gold;
    public Button money;
    public static UIShopValue instance;

	void Awake()
	{
        instance = this;
        gold.BtCamera = GameManager.instance.cameraMain;
        money.BtCamera = GameManager.instance.cameraMain;
	}

	void OnDestroy()
	{
        instance = null;
    }

	// Update is called once per frame
	void Update () {

        if (gold.isClick)
        {
            gold.isClick = false;
            // The tab swap only happens while a UIShop panel exists.
            if (UIShop.instance != null)
            {
                UIMoney.instance.Hide();
                UICoin.instance.Show();
            }
        }
        else if (money.isClick)
        {
            money.isClick = false;
            if (UIShop.instance != null)
            {
                UICoin.instance.Hide();
                UIMoney.instance.Show();
            }
        }
	
	}


    /// <summary>
    /// The balances are written only when this is called, not every frame, so it needs calling
    /// again after they change.
    /// </summary>
    public void show()
    {
        moneyValue.text = GameData.money.ToString();
        goldValue.text = GameData.gold.ToString();


    }

    public void hide()
    {

        gameObject.SetActiveRecursively(false);
        Destroy(gameObject);
    }
}
