/*
 * Fills the player profile panel: Show reads stats from GameData and writes them into GUI texts,
 * sizes a progress bar, sets a multi-line title and picks a badge and star row from the player's
 * icon rank. Awake takes the close button's camera and the UI controller from
 * PlaneShowGameManager, so that manager must exist first. Update returns to GameState.state when
 * close or Escape is pressed outside the tutorial, and Hide clears the controller's flag and
 * destroys the panel.
 */
using UnityEngine;

public class UIPersonalInfo : MonoBehaviour {
    public GUITexture icon;
    public GUITexture levelProcess;
    public GUIText title;
    public GUIText flightNumber;
    public GUIText flightTime;
    public GUIText successNum;
    public GUIText ownPassengerPlaneNum;
    public GUIText ownBattlePlaneNum;
    public GUIText level;
    public float fullWidth;

    public Button close;
    public UIPlanShowController uictrl;

    public Color badge_silver;
    public Color badge_gold;
    public Color badeg_coper;
    public Color star_silver;
    public Color star_red;
    public Color star_gold;
    private Texture primary_badge;
    private Texture high_badeg;
    public GUITexture[] star;

    public static UIPersonalInfo instance;

    void Awake()
    {
        instance = this;
        close.BtCamera = PlaneShowGameManager.instance.mainCamera;
        uictrl = PlaneShowGameManager.instance.uicontroller;
    }

    void OnDestroy()
    {
        instance = null;
    }
    void Update()
    {
        if (close.isClick || Input.GetKeyDown(KeyCode.Escape))
        {
            // During the tutorial the click flag is left set, so a close pressed then takes effect
            // on the first frame after the tutorial ends.
            if (!TurtorialManager.instance.isInTurtorial)
            {
                close.isClick = false;
                PlaneShowGameManager.instance.SetState(GameState.state);
            }
        }
    }
    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;

        level.text = GameData.player_level.ToString();

        flightNumber.text = GameData.readFlyNumber().ToString() + " times";

        float time = GameData.readFlyTime();
        // The cast applies to time before the division; for 3725 seconds this gives 1 h, 2 min and
        // 5 sec.
        int hour = (int)time / 3600;
        int min = (int)time % 3600 / 60;
        int sec = (int)time % 60;
        flightTime.text = hour.ToString() + "h " + min.ToString() + "min " + sec.ToString() + "sec";

        successNum.text = GameData.readSucessNumber().ToString();

        ownPassengerPlaneNum.text = GameData.readOwnPassengerPlaneNumber().ToString() + "/" + GameData.passengerPlaneNum;

        ownBattlePlaneNum.text = GameData.readOwnBattlePlaneNumber().ToString() + "/" + GameData.battlePlaneNum;
        //scale current level 
        float rate =PlayerLevel.GetLevelUpRate(GameData.player_level);
        // The bar grows from the left edge: the rate from PlayerLevel scales fullWidth,
        // screenScale.x adapts it to the screen, and the texture's height is kept.
        float barWidth = rate * fullWidth *UIadjustScreen.screenScale.x;
        levelProcess.pixelInset = new Rect(0, 0, barWidth, levelProcess.pixelInset.height);


        //set title
        string playerTitle = PlayerLevel.GetPlayerTitle(GameData.player_level);
        // An empty result keeps the previously stored title; a new one is cached and persisted.
        if(playerTitle.CompareTo(string.Empty)!=0){
            GameData.playerTitle = playerTitle;
            GameData.setPlayerTitle(playerTitle);
        }

        // Each space-separated word goes on its own line, so a two-word title shows as two lines.
        string[] titleWords =GameData.playerTitle.Split(new char[] {' '});
        string title_copy=string.Empty;
        if(titleWords.Length>0){
            for(int i=0;i<titleWords.Length;i++){
                title_copy+=titleWords[i];
                if(i<titleWords.Length-1){
                    title_copy+="\n";
                }
            }
        }

        title.text =title_copy;


        //set icon;
        int playerIcon = PlayerLevel.GetPlayerIcon(GameData.player_level);
        // Zero from GetPlayerIcon means no new icon for this level, so the stored one is kept; a
        // nonzero icon is cached and saved.
        if (playerIcon != 0)
        {
            GameData.playerIcon = playerIcon;
            GameData.setPlayerIcon(playerIcon);
            GameData.saveData();
        }

        // Icons 1 to 18 form three tiers of six: copper badge with silver stars, silver badge with
        // gold stars, gold badge with red stars. In each tier the first three ranks use one badge
        // texture and the last three another, and the star count is the icon minus the tier's
        // offset; for icon 11 that is the 2.1 texture and 11 - 9 = 2 stars. Icons above 18 change
        // nothing here.
        if (GameData.playerIcon != 0)
        {
            if (GameData.playerIcon <= 6)
            {
                icon.color = badeg_coper;
                // All stars share the tier's colour; only their visibility varies.
                for (int i = 0; i < star.Length; i++)
                {
                    star[i].color = star_silver;
                }

                if (GameData.playerIcon <= 3)
                {
                    primary_badge = Resources.Load("pictures/badge_silver_1.1") as Texture;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    icon.texture = primary_badge;

                    // Shows the first icon-count stars and hides the rest of the three; star must
                    // hold at least three entries.
                    for (int i = 0; i < GameData.playerIcon; i++)
                    {
                        star[i].gameObject.active = true;
                    }
                    for (int i = GameData.playerIcon; i < 3; i++)
                    {
                        star[i].gameObject.active = false;
                    }
                }
                else
                {
                    high_badeg = Resources.Load("pictures/badge_silver_2.1") as Texture;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    icon.texture = high_badeg;

                    // Ranks 4 to 6 reuse the same three stars, so rank 5 shows two.
                    for (int i = 0; i < GameData.playerIcon - 3; i++)
                    {
                        star[i].gameObject.active = true;
                    }
                    for (int i = GameData.playerIcon - 3; i < 3; i++)
                    {
                        star[i].gameObject.active = false;
                    }
                }
            }

            else if (GameData.playerIcon <= 12)
            {
                icon.color = badge_silver;
                for (int i = 0; i < star.Length; i++)
                {
                    star[i].color = star_gold;
                }
                if (GameData.playerIcon <= 9)
                {
                    primary_badge = Resources.Load("pictures/badge_silver_1.1") as Texture;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    icon.texture = primary_badge;

                    // Ranks 7 to 9 map to one to three stars by subtracting 6.
                    for (int i = 0; i < GameData.playerIcon - 6; i++)
                    {
                        star[i].gameObject.active = true;
                    }
                    for (int i = GameData.playerIcon - 6; i < 3; i++)
                    {
                        star[i].gameObject.active = false;
                    }
                }
                else
                {
                    high_badeg = Resources.Load("pictures/badge_silver_2.1") as Texture;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    icon.texture = high_badeg;

                    for (int i = 0; i < GameData.playerIcon - 9; i++)
                    {
                        star[i].gameObject.active = true;
                    }
                    for (int i = GameData.playerIcon - 9; i < 3; i++)
                    {
                        star[i].gameObject.active = false;
                    }
                }
            }
            else if (GameData.playerIcon <= 18)
            {
                icon.color = badge_gold;

                for (int i = 0; i < star.Length; i++)
                {
                    star[i].color = star_red;
                }

                if (GameData.playerIcon <= 15)
                {
                    primary_badge = Resources.Load("pictures/badge_silver_1.1") as Texture;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    icon.texture = primary_badge;

                    for (int i = 0; i < GameData.playerIcon - 12; i++)
                    {
                        star[i].gameObject.active = true;
                    }
                    for (int i = GameData.playerIcon - 12; i < 3; i++)
                    {
                        star[i].gameObject.active = false;
                    }

                }
                else
                {
                    high_badeg = Resources.Load("pictures/badge_silver_2.1") as Texture;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();

                    icon.texture = high_badeg;

                    // Ranks 16 to 18 subtract 15, so rank 18 lights all three stars.
                    for (int i = 0; i < GameData.playerIcon - 15; i++)
                    {
                        star[i].gameObject.active = true;
                    }
                    for (int i = GameData.playerIcon - 15; i < 3; i++)
                    {
                        star[i].gameObject.active = false;
                    }


                }


            }

        }
        else{
            // With no icon yet, all three stars are hidden and the badge is left unchanged.
            for(int i=0;i<3;i++){
                star[i].gameObject.active=false;
            }
        }

        // Shows the feature view in the middle; Hide removes it again.
        Platform.showFeatureView(FeatureViewPosType.MIDDLE);
    }



    public void Hide()
    {
        // Clears the controller's flag so it no longer treats the panel as open; the static
        // instance is cleared when OnDestroy runs after DestroyObject.
        uictrl.isPersonalInfo = false;

        gameObject.SetActiveRecursively(false);
        Platform.hideFeatureView();
        DestroyObject(gameObject);
    }
}
