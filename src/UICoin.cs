/*
 * Handles the coin-pack buttons. Awake points each of the six buttons at the camera of the current
 * scene. Update takes the first clicked button, clears its flag and calls Platform.callBilling
 * with its index. When that call returns false, Update adds the matching goldValue, saves, plays a
 * sound and refreshes the text or the shop panel.
 */
using UnityEngine;

public class UICoin : MonoBehaviour {

    public GUIText coinValue;

    /// <summary>
    /// goldValue, cost and buyBt are parallel arrays, and the shared index is also the billing id
    /// passed to callBilling.
    /// </summary>
    public int[] goldValue=new int[6];

    public int[] cost=new int[6];

    public static UICoin instance;

    public Button[] buyBt = new Button[6];

    void Awake()
    {
        instance = this;

		// Outside play, the gold text is shared with UIPlanShowPublic instead of using this
		// object's own field.
		if(GameState.state!=GameState.State.Play)
		{

            coinValue=UIPlanShowPublic.instance.goldValue;

			for(int i=0;i<6;++i)
			{
				buyBt[i].BtCamera=PlaneShowGameManager.instance.mainCamera;
			}
		}
		else
		{
			for(int i=0;i<6;++i)
			{
				buyBt[i].BtCamera=GameManager.instance.cameraMain;
			}
		}

    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        for (int i = 0; i < buyBt.Length; ++i)
        {
            if (buyBt[i].isClick)
            {
                buyBt[i].isClick = false;

                if (!Platform.callBilling(i))
                {                    
                    GameData.gold += goldValue[i];
                    GameData.setGold(GameData.gold);
                    GameData.saveData();

                    if (MonoInstance<AudioController>.instance != null)
                    {
                        MonoInstance<AudioController>.instance.play(AudioType.GetCoin);
                    }

					if(GameState.state!=GameState.State.Play)
					{
						coinValue.text = GameData.gold.ToString();
					}
					else
					{
						UIShopValue.instance.show();
					}

                }

                // Only the first clicked button is handled in a frame, so at most one purchase
                // happens per Update.
                break;
            }
        }
        
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Swaps the shop tab tints back to the money tab before hiding.
    /// </summary>
    public void Hide()
    {
        UIShopPublic.instance.BtCoin.guiTexture.color = UIShopPublic.instance.normalColor;
        UIShopPublic.instance.Btmoney.guiTexture.color = UIShopPublic.instance.activeColor;
        gameObject.SetActiveRecursively(false);
    }
  

}
