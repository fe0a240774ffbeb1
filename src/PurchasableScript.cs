/*
 * Handles shop presses: buying a heart and choosing or buying colour themes, paid from the coin
 * total stored as text in ScoreProcessor. A purchase parses that label and the price label as
 * integers, subtracts, writes the new total back, saves it as "Coin Count" and plays the buy
 * effect at a position for each page. Choosing a theme that is owned or was just bought goes
 * through ThemeAlreadyAvailable, which records the previous and current index, saves the choice,
 * plays a click and moves the highlight. Button numbers start at 1 and theme indices at 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class PurchasableScript : MonoBehaviour
{
    private bool test;
    public AudioClip themeClick;



    public Text heartCoinsCount;
    public Text grapevineCoinsCount;
    public Text paccubeCoinsCount;

    Vector3 page1ItemBuyEffectLocation = new Vector3(0f, 11.8f, -180f);
    Vector3 page2ItemBuyEffectLocation = new Vector3(0f, -60f, -180f);


    private void ProcessHeart()
    {
        // Convert.ToInt32 throws if the label holds anything but an integer.
        int countHolder = System.Convert.ToInt32(ScoreProcessor.scoreProcScr.coins.text);



        if (countHolder >= System.Convert.ToInt32(heartCoinsCount.text))
        {

            countHolder -= System.Convert.ToInt32(heartCoinsCount.text);


            ScoreProcessor.scoreProcScr.coins.text = System.Convert.ToString(countHolder);

            ZPlayerPrefs.SetFloat("Coin Count", countHolder);
            ZPlayerPrefs.Save();


            HeartCountScript.ptr.IncHeartCount();


            ItemBuyEffectParentScript.ptr.transform.localPosition = page1ItemBuyEffectLocation;

            ItemBuyEffectParentScript.ptr.EnableItemBuyEffectMain();


        }
        else if (Advertisement.IsReady("rewardedVideo") == true)
        {
            // Reached only when coins fall short and a rewarded video is ready; with no ad ready,
            // the press does nothing.
            CubeBuyAndSelectScript.ptr.gameObject.SetActive(false);


            CubeBuyAndSelectScript.ptr.SendAway();
            NoCoinsPopupScript.ptr.EnableAppearMain(0);






        }








    }




    private void ThemeAlreadyAvailable(int index)
    {

        // The previous index is copied before it is overwritten, so the old theme is still known.
        ThemesProcessor.ptr.prevThemeIndex = ThemesProcessor.ptr.currThemeIndex;
        ThemesProcessor.ptr.currThemeIndex = index;

        SnapToSelectedEffect.ptr.AnimateSnapEffect();



        ZPlayerPrefs.SetInt("CURRENT_THEME_INDEX", index);
        ZPlayerPrefs.Save();

        ThemesProcessor.ptr.themeWasChanged = true;


        if (GameController.gameCntrlScr.disableAudio == false)
        {
            AudioSource.PlayClipAtPoint(themeClick, Camera.main.transform.position, (1f));
        }


        // The highlight x is 120 times the index, for example index 2 gives 240; indices outside 0
        // to 3 leave it where it was.
        switch (index)
        {
            case 0:
                SnapToSelectedEffect.ptr.transform.localPosition = new Vector3(0f, 0f, -50f);
                break;

            case 1:
                SnapToSelectedEffect.ptr.transform.localPosition = new Vector3(120f, 0f, -50f);
                break;

            case 2:
                SnapToSelectedEffect.ptr.transform.localPosition = new Vector3(240f, 0f, -50f);
                break;

            case 3:
                SnapToSelectedEffect.ptr.transform.localPosition = new Vector3(360f, 0f, -50f);
                break;

            default:
                break;


        }
    }


    private void ProcessClassic_Theme()
    {

        ThemeAlreadyAvailable(0);

    }


    private void ProcessTheme(int i)
    {



        // A status of 0 means the theme is not owned, so it must be bought first; with too few
        // coins nothing happens.
        if (ThemesProcessor.ptr.themesStatusList[i] == 0)
        {
            int countHolder = System.Convert.ToInt32(ScoreProcessor.scoreProcScr.coins.text);

            Text text = ThemesMenuSlideScript.ptr.themesBuyButtonsTxtList[i];

            int textCost = System.Convert.ToInt32(text.text);


            if (countHolder >= textCost)
            {

                countHolder -= textCost;


                ScoreProcessor.scoreProcScr.coins.text = System.Convert.ToString(countHolder);

                ZPlayerPrefs.SetFloat("Coin Count", countHolder);
                ZPlayerPrefs.Save();


                // The value saved is the index itself.
                ZPlayerPrefs.SetInt("THEME_PURCHASE_STATUS_" + System.Convert.ToString(i), i);


                ThemesProcessor.ptr.ChangeTextToSelect(i);

                // Selects the theme before its status is set to owned on the following lines.
                ThemeAlreadyAvailable(i);

                 
                ThemesProcessor.ptr.themesStatusList[i] = 1;

                ItemBuyEffectParentScript.ptr.gameObject.transform.localPosition = page2ItemBuyEffectLocation;


                ItemBuyEffectParentScript.ptr.EnableItemBuyEffectMain();


                // Index 0 never reaches this switch, because button 1 goes to ProcessClassic_Theme
                // instead.
                switch (i)
                {

                    case 1:
                        GooglePlaySetup.ptr.GrapevineThemeAchieved();
                        break;

                    case 2:
                        GooglePlaySetup.ptr.PaccubeThemeAchieved();
                        break;

                    case 3:
                        GooglePlaySetup.ptr.PeacemakerThemeAchieved();
                        break;


                    default:
                        break;
                }



            }




        }
        else
        {
            ThemeAlreadyAvailable(i);

        }



    }





    /// <summary>
    /// Only case 1, the heart, performs an action.
    /// </summary>
    public void ProcessButton(int buttonCase)
    {

        switch (buttonCase)
        {

            case (1):
                ProcessHeart();

                break;


            case (2):

                break;

            case (3):

                break;

            case (4):

                break;


            default:

                break;

        }



    }


    public void ProcessThemeButton(int buttonCase)
    {

        // Example: buttonCase 3 gives index 2; if that theme is already current, only the snap
        // animation replays.
        int index = buttonCase-1;


        if (index == ThemesProcessor.ptr.currThemeIndex)
        {

            SnapToSelectedEffect.ptr.snapToSelectAnim.SetBool("AnimateSnapEffect", true);

        }
        else
        {
            switch (buttonCase)
            {
                case (1):
                    ProcessClassic_Theme();

                    break;

                case (2):
                    ProcessTheme(1);
                    break;


                case (3):
                    ProcessTheme(2);
                    break;

                case (4):
                    ProcessTheme(3);
                    break;


                default:

                    break;

            }
        }



    }



}
